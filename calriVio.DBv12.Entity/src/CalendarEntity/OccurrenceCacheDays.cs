/*
 * Carries an OccurrenceCacheDays row; calendar_id and day are required, while store_id and count
 * may be null.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class OccurrenceCacheDays
    {
        public Int64 calendar_id { get; set; }
        public Nullable<Int64> store_id { get; set; }
        public double day { get; set; }
        public Nullable<Int64> count { get; set; }
    }
}
