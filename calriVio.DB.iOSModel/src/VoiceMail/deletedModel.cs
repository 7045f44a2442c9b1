/*
 * Has exactly the same property names and types as voicemailModel, so a row copies between the two
 * classes field by field without conversion.
 */
namespace calriVio.DB.iOSModel.VoiceMail
{
    public class deletedModel
    {
        public long ROWID { get; set; }
        public long? remote_uid { get; set; }
        /// <summary>
        /// date, expiration and trashed_date are long? values and stay null when no value is set.
        /// </summary>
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
