/*
 * Holds one change-log row for a notification. Beside the record, type and sequence_number columns
 * that every change class here shares, it carries entity_type, calendar_id and store_id; all are
 * nullable.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class NotificationChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public string external_id { get; set; }
        public string UUID { get; set; }
        public Nullable<int> store_id { get; set; }
    }
}
