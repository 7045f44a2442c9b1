//https://developers.google.com/google-apps/contacts/v3/?hl=zh-CN#ims
namespace calriVio.Core.GoogleManage.Model.contact
{
    /// <summary>
    /// Values for the rel attribute that labels a contact's phone number, address or other field by
    /// kind, such as home, work or mobile. Each is the shared schema prefix plus a fragment. The
    /// whole string is what the feed sends and expects, so match it exactly, including case and
    /// underscores.
    /// </summary>
    public class ContactsRelationships
    {
        public const string IsHome = "http://schemas.google.com/g/2005#home";
        public const string IsWorkMobile = "http://schemas.google.com/g/2005#work_mobile";
        public const string IsTTY_TDD = "http://schemas.google.com/g/2005#tty_tdd";
        public const string IsTelex = "http://schemas.google.com/g/2005#telex";
        public const string IsRadio = "http://schemas.google.com/g/2005#radio";
        public const string IsOtherFax = "http://schemas.google.com/g/2005#other_fax";
        public const string IsMain = "http://schemas.google.com/g/2005#main";
        public const string IsISDN = "http://schemas.google.com/g/2005#isdn";
        public const string IsCompanyMain = "http://schemas.google.com/g/2005#company_main";
        public const string IsCallback = "http://schemas.google.com/g/2005#callback";
        public const string IsAssistant = "http://schemas.google.com/g/2005#assistant";
        public const string IsWorkPager = "http://schemas.google.com/g/2005#work_pager";
        public const string IsVoip = "http://schemas.google.com/g/2005#voip";
        public const string IsPager = "http://schemas.google.com/g/2005#pager";
        /// <summary>
        /// IsMobile and IsWorkMobile are distinct values; a number tagged work_mobile does not
        /// match IsMobile.
        /// </summary>
        public const string IsMobile = "http://schemas.google.com/g/2005#mobile";
        /// <summary>
        /// This fragment uses a hyphen where most others use underscores, so it cannot be derived
        /// from the constant's name.
        /// </summary>
        public const string IsInternalExtension = "http://schemas.google.com/g/2005#internal-extension";
        /// <summary>
        /// Together with IsOtherFax, these give four separate fax kinds; none is a combination of
        /// another.
        /// </summary>
        public const string IsWorkFax = "http://schemas.google.com/g/2005#work_fax";
        public const string IsHomeFax = "http://schemas.google.com/g/2005#home_fax";
        public const string IsFax = "http://schemas.google.com/g/2005#fax";
        public const string IsCar = "http://schemas.google.com/g/2005#car";
        public const string IsGeneral = "http://schemas.google.com/g/2005#general";
        public const string IsWork = "http://schemas.google.com/g/2005#work";
        public const string IsOther = "http://schemas.google.com/g/2005#other";
        public const string IsSatellite = "http://schemas.google.com/g/2005#satellite";
        public const string IsNetmeeting = "http://schemas.google.com/g/2005#netmeeting";
    }
}
