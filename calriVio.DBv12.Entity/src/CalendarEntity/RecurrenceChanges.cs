/*
 * Holds a RecurrenceChanges row with the shared record, type and sequence_number columns;
 * event_id_tomb and end_date_tomb sit as separate nullable columns beside external_id, UUID and
 * the store and calendar ids.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class RecurrenceChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
        public string external_id { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public Nullable<Int64> event_id_tomb { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
        public Nullable<double> end_date_tomb { get; set; }
        public string UUID { get; set; }
    }
}
