using System;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// Group data of a WAChat; null for a one-to-one chat.
    /// </summary>
    public class WAGroupInfo
    {
        public DateTime CreationDate { get; set; }

        public string CreatorJID { get; set; }

        public string SubjectOwnerJID { get; set; }

        public DateTime SubJectTimeStamp { get; set; }

        public string PictureID { get; set; }

        public ZWAGROUPINFO iOSData { get; set; }
    }
}
