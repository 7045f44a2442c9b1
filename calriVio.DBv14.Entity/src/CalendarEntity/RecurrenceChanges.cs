/*
 * Logs a change to a recurrence with record, type and sequence_number, and keeps event_id_tomb and
 * end_date_tomb values that have no counterpart in Recurrence.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class RecurrenceChanges
    {   
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
        public string external_id { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> event_id_tomb { get; set; }
        public System.Nullable<long> calendar_id { get; set; }
        public System.Nullable<double> end_date_tomb { get; set; }
        public string UUID { get; set; }
    }
}
