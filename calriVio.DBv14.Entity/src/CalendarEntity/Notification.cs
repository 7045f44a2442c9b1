/*
 * Holds a notification row: calendar ids, external sync ids, summary, creation and modification
 * times as double?, and long? status and alerted values.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Notification
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<long> invite_reply_calendar_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string UUID { get; set; }
        public string summary { get; set; }
        public System.Nullable<double> creation_date { get; set; }
        public System.Nullable<double> last_modified { get; set; }
        public System.Nullable<long> status { get; set; }
        public string host_url { get; set; }
        public string in_reply_to { get; set; }
        /// <summary>
        /// identity_id is a long?, but Identity has no ROWID property, so this link cannot be
        /// followed through these classes alone.
        /// </summary>
        public System.Nullable<long> identity_id { get; set; }
        public System.Nullable<long> alerted { get; set; }
    }
}
