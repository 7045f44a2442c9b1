/*
 * Represents a ResourceChange row that names a notification, calendar, calendar item and identity
 * through nullable Int64 ids, alongside a timestamp, create, update and delete counters, and
 * deleted_summary and deleted_start_date; ROWID is required.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ResourceChange
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> notification_id { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public Nullable<Int64> calendar_item_id { get; set; }
        public Nullable<Int64> identity_id { get; set; }
        public Nullable<Int64> change_type { get; set; }
        public Nullable<double> timestamp { get; set; }
        /// <summary>
        /// changed_properties is a single Int64, so readers get the raw integer with no
        /// per-property breakdown.
        /// </summary>
        public Nullable<Int64> changed_properties { get; set; }
        public Nullable<Int64> create_count { get; set; }
        public Nullable<Int64> update_count { get; set; }
        public Nullable<Int64> delete_count { get; set; }
        public string deleted_summary { get; set; }
        public Nullable<double> deleted_start_date { get; set; }
        public Nullable<Int64> alerted { get; set; }
        public Nullable<Int64> public_status { get; set; }
    }
}
