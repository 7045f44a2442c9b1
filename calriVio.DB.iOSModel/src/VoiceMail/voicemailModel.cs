/*
 * Holds one voicemail row. ROWID is required and defaults to 0, while numeric columns are long?
 * and text columns string, all null until set.
 */
namespace calriVio.DB.iOSModel.VoiceMail
{
    public class voicemailModel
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
        public string label { get; set; }

    }
}
