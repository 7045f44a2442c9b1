using System;
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.DB.WhatsApp.Entity;

namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// One message of a WAChat. Only one of FromAccount and ToAccount is set, by direction.
    /// </summary>
    public class WAMessage
    {
        public bool FromMe { get; set; }

        public string StanzaID { get; set; }

        public int Sort { get; set; }

        public DateTime MessageDate { get; set; }

        public double MessageTimeStamp { get; set; }

        public DateTime SendTime { get; set; }

        public DateTime ReceivedTime { get; set; }

        public int RecipientCount { get; set; }

        public Flags Flags { get; set; }

        public MessageType MessageType { get; set; }

        public string Text { get; set; }

        public string FromAccount { get; set; }

        public string ToAccount { get; set; }

        public string MediaSectionID { get; set; }

        public WAMedia Media { get; set; }

        public messages AndroidData { get; set; }

        public message_media AndroidMessageMedia { get; set; }

        public receipts AndroidReceipts { get; set; }

        public ZWAMESSAGE iOSData { get; set; }
    }
}
