using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZSCHEDULEDTASKCACHE
    /// </summary>
    public class ScheduledTaskCacheModel
    {
       /// <summary>
        /// ZSCHEDULEDTASKCACHE.ZDAY
        /// </summary>
        public Double day { get; set; }
        /// <summary>
        /// ZSCHEDULEDTASKCACHE.ZDATEFORSORTING
        /// </summary>
        public Double? date_for_sorting { get; set; }
        /// <summary>
        /// ZSCHEDULEDTASKCACHE.ZCOMPLETED
        /// </summary>
        public Int64? completed { get; set; }
        /// <summary>
        /// ZSCHEDULEDTASKCACHE.ZTASKID
        /// </summary>
        public Int64 task_id { get; set; }
        /// <summary>
        /// ZSCHEDULEDTASKCACHE.count
        /// </summary>
        public Int64? count { get; set; }

    }
}
