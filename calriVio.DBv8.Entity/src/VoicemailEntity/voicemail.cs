/*
 * Two row shapes with no behaviour: a voicemail record whose times, length and flags are nullable
 * integers, and a key/value pair of strings.
 */
namespace calriVio.DBv8.Entity.VoicemailEntity
{
    public class voicemail
    {
        /// <summary>
        /// ROWID is the only non-nullable member, so a new instance carries 0 until it is set.
        /// </summary>
        public int ROWID { get; set; }
        public int? remote_uid { get; set; }
        public int? date { get; set; }
        public string token { get; set; }
        public string sender { get; set; }
        public string callback_num { get; set; }
        public int? duration { get; set; }
        public int? expiration { get; set; }
        public int? trashed_date { get; set; }
        public int? flags { get; set; }
    }

    /// <summary>
    /// Key and value are both plain strings, and nothing here converts or validates them.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
