/*
 * Holds a count per calendar and day. calendar_id and day are non-nullable, so on an unset
 * instance they read 0 and 0.0.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class OccurrenceCacheDays
    {
        public int calendar_id { get; set; }
        public Nullable<int> store_id { get; set; }
        public double day { get; set; }
        public Nullable<int> count { get; set; }
    }
}
