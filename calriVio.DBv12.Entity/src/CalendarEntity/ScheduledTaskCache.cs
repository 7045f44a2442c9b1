/*
 * Carries a ScheduledTaskCache row; day and task_id always carry values, while date_for_sorting,
 * completed and count may be null.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class ScheduledTaskCache
    {
        public double day { get; set; }
        public Nullable<double> date_for_sorting { get; set; }
        public Nullable<Int64> completed { get; set; }
        public Int64 task_id { get; set; }
        public Nullable<Int64> count { get; set; }
    }
}
