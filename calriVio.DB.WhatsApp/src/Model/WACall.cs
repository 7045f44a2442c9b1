namespace calriVio.DB.WhatsApp.Model
{
    /// <summary>
    /// One call read from an Android msgstore.db call_log row and the jid row of its other party;
    /// CallDate and Duration are the row's timestamp and duration as stored.
    /// </summary>
    public class WACall
    {
        public double CallDate { get; set; }

        public double Duration { get; set; }

        public int CallResult { get; set; }

        public bool IsVideo { get; set; }

        public bool IsIncoming { get; set; }

        public bool IsMissed { get; set; }

        public string JidString { get; set; }

        public string PhoneNumber { get; set; }
    }
}
