/*
 * Holds one ExceptionDateChanges row; every column is nullable, so no property is guaranteed a
 * value and none stands out as a key.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ExceptionDateChanges
    {
        public Nullable<Int64> record { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> sequence_number { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public Nullable<Int64> calendar_id { get; set; }
    }
}
