/*
 * Represents a Notification row: timestamps such as creation_date and last_modified are nullable
 * doubles, identifiers nullable Int64 and descriptive fields strings, with ROWID the one required
 * value.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Notification
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> entity_type { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public Nullable<Int64> invite_reply_calendar_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        /// <summary>
        /// UUID is plain text rather than System.Guid, so any stored string round-trips unchanged.
        /// </summary>
        public string UUID { get; set; }
        public string summary { get; set; }
        public Nullable<double> creation_date { get; set; }
        public Nullable<double> last_modified { get; set; }
        public Nullable<Int64> status { get; set; }
        public string host_url { get; set; }
        public string in_reply_to { get; set; }
        public Nullable<Int64> identity_id { get; set; }
        public Nullable<Int64> alerted { get; set; }
    }
}
