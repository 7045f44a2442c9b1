/*
 * Counts cached entries for each calendar and day; calendar_id and day are non-nullable, so a new
 * instance starts at 0 for both.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class OccurrenceCacheDays
    {
        public long calendar_id { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public double day { get; set; }
        public System.Nullable<long> count { get; set; }
    }
}
