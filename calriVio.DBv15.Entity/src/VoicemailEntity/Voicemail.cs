/*
 * Mirrors the voicemail store's tables as plain classes with empty constructors and
 * auto-properties, for a row reader to fill by column name. Dates, expirations and durations are
 * kept as int? exactly as stored, with no conversion to DateTime or TimeSpan.
 */
namespace calriVio.DBv15.Entity.VoicemailEntity
{
    /// <summary>
    /// deleted and voicemail declare the same columns with the same types but are separate classes,
    /// so moving a row between them needs a copy property by property.
    /// </summary>
    public class deleted
    {
        public deleted()
        {
        }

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
        public string receiver { get; set; }
        public string label { get; set; }

    }

    public class map
    {
        public map()
        {
        }

        public int ROWID { get; set; }
        public string account { get; set; }
        public string label { get; set; }

    }

    public class voicemail
    {
        public voicemail()
        {
        }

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
        public string receiver { get; set; }
        public string label { get; set; }

    }

    /// <summary>
    /// _SqliteDatabaseProperties has no ROWID, so its rows are told apart only by key.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public _SqliteDatabaseProperties()
        {
        }

        public string key { get; set; }
        public string value { get; set; }

    }
}
