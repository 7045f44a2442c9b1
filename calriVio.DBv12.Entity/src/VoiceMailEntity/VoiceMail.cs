/*
 * Row type for the voicemail table, keyed by the non-nullable ROWID. The numbers and dates are
 * nullable longs, and the sender, receiver and callback number are strings.
 */
namespace calriVio.DBv12.Entity.VoiceMailEntity
{
    public class voicemail
    {
        public long ROWID { get; set; }
        public long? remote_uid { get; set; }
        public long? date { get; set; }
        public string token { get; set; }
        public string sender { get; set; }
        public string callback_num { get; set; }
        public long? duration { get; set; }
        public long? expiration { get; set; }
        public long? trashed_date { get; set; }
        public long? flags { get; set; }
        public string receiver { get; set; }
    }
}
