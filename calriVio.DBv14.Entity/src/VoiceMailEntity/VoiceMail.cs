/*
 * Maps the visual voicemail SQLite tables onto property classes that SqlSugar fills by table and
 * column name. The voicemail and deleted classes have identical columns and types, so code written
 * for one row shape fits the other.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.VoiceMailEntity
{
    public class deleted
    {
        /// <summary>
        /// ROWID is SQLite's integer row key and the only non-nullable property here; every other
        /// property is nullable, so a NULL field stays null.
        /// </summary>
        public long ROWID { get; set; }
        public long? remote_uid { get; set; }
        public long? date { get; set; }
        public string token { get; set; }
        public string sender { get; set; }
        public string callback_num { get; set; }
        public long? duration { get; set; }
        public long? expiration { get; set; }
        /// <summary>
        /// The date, expiration and trashed_date columns are raw integers as stored; no unit
        /// conversion happens here.
        /// </summary>
        public long? trashed_date { get; set; }
        public long? flags { get; set; }
        public string receiver { get; set; }
        public string label { get; set; }
    }


    public class map
    {
        public long ROWID { get; set; }
        public string account { get; set; }
        public string label { get; set; }
    }


    public class sqlite_sequence
    {
        /// <summary>
        /// This is SQLite's own table of AUTOINCREMENT counters: name is a table and seq is the
        /// largest ROWID issued in it. Both are typed object so whatever storage class SQLite
        /// returns passes through unconverted.
        /// </summary>
        public object name { get; set; }
        public object seq { get; set; }
    }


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
        public string label { get; set; }
    }


    /// <summary>
    /// Holds free-form key/value rows, with both sides read as strings.
    /// </summary>
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }


}
