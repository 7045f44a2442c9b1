/*
 * Holds one change-log row for a recurrence. event_id_tomb and end_date_tomb keep an event id and
 * an end date inside the change record itself. Every column is nullable.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class RecurrenceChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public string external_id { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> event_id_tomb { get; set; }
        public Nullable<int> calendar_id { get; set; }
        public Nullable<double> end_date_tomb { get; set; }
        public string UUID { get; set; }
    }
}
