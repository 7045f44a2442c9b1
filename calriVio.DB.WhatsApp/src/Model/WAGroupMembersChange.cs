using System;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// The membership change that opens a group WAChat in an iOS store.
    /// </summary>
    public class WAGroupMembersChange
    {
        public string GroupJID { get; set; }

        public int ChangeType { get; set; }

        public DateTime ChangeDate { get; set; }

        public string[] MemberJIDs { get; set; }

        public string HashBeforeChange { get; set; }

        public ZWAGROUPMEMBERSCHANGE iOSData { get; set; }
    }
}
