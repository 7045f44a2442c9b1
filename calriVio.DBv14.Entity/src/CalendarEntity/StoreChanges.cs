/*
 * Logs store changes with only record, type and sequence_number, all nullable and without a key.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class StoreChanges
    {
        public System.Nullable<long> record { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
    }
}
