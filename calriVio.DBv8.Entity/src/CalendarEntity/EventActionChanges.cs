/*
 * Holds one change-log row for an event action. Alongside event_id it carries store_id and
 * calendar_id. Every column is nullable, so a record can still be read when those values are
 * absent.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class EventActionChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> event_id { get; set; }
        public string external_id { get; set; }
        public string external_folder_id { get; set; }
        public string external_schedule_id { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> calendar_id { get; set; }
    }
}
