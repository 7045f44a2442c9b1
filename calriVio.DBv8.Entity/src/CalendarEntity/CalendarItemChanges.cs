/*
 * Holds one change-log row for a calendar item. old_calendar_id and old_external_id sit beside
 * calendar_id and external_id, so one record carries both the earlier and the current values.
 * Every column is nullable and there is no key property.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class CalendarItemChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public string external_id { get; set; }
        public string unique_identifier { get; set; }
        public string UUID { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> has_dirty_instance_attributes { get; set; }
        public Nullable<int> old_calendar_id { get; set; }
        public string old_external_id { get; set; }
    }
}
