/*
 * Caches task entries for each day; day and task_id are non-nullable and start at 0, while
 * completed and count may be null.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ScheduledTaskCache
    {
        public double day { get; set; }
        public System.Nullable<double> date_for_sorting { get; set; }
        public System.Nullable<long> completed { get; set; }
        public long task_id { get; set; }
        public System.Nullable<long> count { get; set; }
    }
}
