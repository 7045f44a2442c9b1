/*
 * Holds one notification row keyed by ROWID. creation_date and last_modified are nullable doubles,
 * while status, alerted and identity_id are nullable ints.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Notification
    {
        public int ROWID { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public string external_id { get; set; }
        public string external_mod_tag { get; set; }
        public string UUID { get; set; }
        public string summary { get; set; }
        public Nullable<double> creation_date { get; set; }
        public Nullable<double> last_modified { get; set; }
        public Nullable<int> status { get; set; }
        public string host_url { get; set; }
        public string in_reply_to { get; set; }
        public Nullable<int> identity_id { get; set; }
        /// <summary>
        /// alerted is an int, not a bool, so a stored value other than 0 or 1 passes through
        /// unchanged.
        /// </summary>
        public Nullable<int> alerted { get; set; }
    }
}
