using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// One member of a group WAChat.
    /// </summary>
    public class WAGroupMember
    {
        public string MemberJID { get; set; }

        public bool IsAdmin { get; set; }

        public bool IsActive { get; set; }

        public group_participants AndroidData { get; set; }

        public ZWAGROUPMEMBER iOSData { get; set; }
    }
}
