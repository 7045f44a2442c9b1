/*
 * Declares ResourceChange: one row keyed by ROWID that refers to a notification, calendar,
 * calendar item and identity through nullable int ids.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class ResourceChange
    {
        public int ROWID { get; set; }
        public Nullable<int> notification_id { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public Nullable<int> calendar_item_id { get; set; }
        public Nullable<int> identity_id { get; set; }
        public Nullable<int> change_type { get; set; }
        public Nullable<double> timestamp { get; set; }
        public Nullable<int> changed_properties { get; set; }
        /// <summary>
        /// create_count, update_count and delete_count are independent nullable ints; nothing here
        /// sums them or keeps them non-negative. deleted_summary and deleted_start_date store text
        /// and a date inside the row itself.
        /// </summary>
        public Nullable<int> create_count { get; set; }
        public Nullable<int> update_count { get; set; }
        public Nullable<int> delete_count { get; set; }
        public string deleted_summary { get; set; }
        public Nullable<double> deleted_start_date { get; set; }
        public Nullable<int> alerted { get; set; }
        public Nullable<int> public_status { get; set; }
    }
}
