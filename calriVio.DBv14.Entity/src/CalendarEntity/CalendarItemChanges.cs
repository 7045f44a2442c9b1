/*
 * Records one change entry for a calendar item, led by record, type and sequence_number, and has
 * no ROWID key of its own.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class CalendarItemChanges
    {
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        /// <summary>
        /// summary, description, start_date and the other columns named after CalendarItem's text
        /// or date fields are long? here, so they cannot carry the item's string or double values.
        /// </summary>
        public System.Nullable<long> summary { get; set; }
        public System.Nullable<long> location_id { get; set; }
        public System.Nullable<long> description { get; set; }
        public System.Nullable<long> start_date { get; set; }
        public System.Nullable<long> start_tz { get; set; }
        public System.Nullable<long> end_date { get; set; }
        public System.Nullable<long> end_tz { get; set; }
        public System.Nullable<long> all_day { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public string external_id { get; set; }
        public string unique_identifier { get; set; }
        public string UUID { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public string recurrence_set { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> has_dirty_instance_attributes { get; set; }
        /// <summary>
        /// old_calendar_id and old_external_id sit beside calendar_id and external_id, so one entry
        /// can hold two values of each.
        /// </summary>
        public System.Nullable<long> old_calendar_id { get; set; }
        public string old_external_id { get; set; }
    }
}
