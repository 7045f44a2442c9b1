/*
 * Holds a cached row per task_id and day, both non-nullable, with a nullable sorting date,
 * completed value and count.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class ScheduledTaskCache
    {
        public double day { get; set; }
        public Nullable<double> date_for_sorting { get; set; }
        public Nullable<int> completed { get; set; }
        public int task_id { get; set; }
        public Nullable<int> count { get; set; }
    }
}
