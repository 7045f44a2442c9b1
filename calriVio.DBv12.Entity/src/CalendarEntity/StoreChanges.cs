/*
 * Holds a StoreChanges row with only the shared record, type and sequence_number columns.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class StoreChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
    }
}
