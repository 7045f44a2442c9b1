/*
 * Records one change to a calendar or item, linked to a notification and an identity, with a long?
 * change_type, a double? timestamp and a changed_properties value.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ResourceChange
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> notification_id { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<long> calendar_item_id { get; set; }
        public System.Nullable<long> identity_id { get; set; }
        public System.Nullable<long> change_type { get; set; }
        public System.Nullable<double> timestamp { get; set; }
        public System.Nullable<long> changed_properties { get; set; }
        /// <summary>
        /// create_count, update_count and delete_count are three independent long? tallies, while
        /// deleted_summary and deleted_start_date keep a summary and start time in this row, so
        /// they do not depend on a CalendarItem row being present.
        /// </summary>
        public System.Nullable<long> create_count { get; set; }
        public System.Nullable<long> update_count { get; set; }
        public System.Nullable<long> delete_count { get; set; }
        public string deleted_summary { get; set; }
        public System.Nullable<double> deleted_start_date { get; set; }
        public System.Nullable<long> alerted { get; set; }
        public System.Nullable<long> public_status { get; set; }
    }
}
