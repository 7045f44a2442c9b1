//https://developers.google.com/google-apps/contacts/v3/?hl=zh-CN#ims
namespace calriVio.Core.GoogleManage.Model.contact
{
    /// <summary>
    /// Values for the protocol attribute of an instant-messaging address in contact entries; they
    /// mark which service an IM handle belongs to. Each is a full schema URI with a fragment, so
    /// comparisons must use the whole string.
    /// </summary>
    public class ContactsProtocols
    {
        public const string IsAIM = "http://schemas.google.com/g/2005#AIM";
        public const string IsMSN = "http://schemas.google.com/g/2005#MSN";
        public const string IsYahoo = "http://schemas.google.com/g/2005#YAHOO";
        public const string IsSkype = "http://schemas.google.com/g/2005#SKYPE";
        public const string IsQQ = "http://schemas.google.com/g/2005#QQ";
        public const string IsGoogleTalk = "http://schemas.google.com/g/2005#GOOGLE_TALK";
        public const string IsICQ = "http://schemas.google.com/g/2005#ICQ";
        public const string IsJabber = "http://schemas.google.com/g/2005#JABBER";
    }
}
