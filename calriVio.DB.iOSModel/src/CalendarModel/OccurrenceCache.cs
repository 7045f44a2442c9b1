/*
 * Maps occurrence cache rows and per-day occurrence counts to plain objects. Every date column,
 * including day and the occurrence start and end dates, is held as a raw Double with no
 * conversion.
 */
using System;

namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// ZOCCURRENCECACHE
    /// </summary>
    public class OccurrenceCacheModel
    {
        /// <summary>
        /// ZOCCURRENCECACHE.ZDAY
        /// </summary>
        public Double? day { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZEVENTID
        /// </summary>
        public Int64? event_id { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZCALENDARID
        /// </summary>
        public Int64? calendar_id { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZSTOREID
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZOCCURRENCEDATE
        /// </summary>
        public Double? occurrence_date { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZOCCURRENCESTARTDATE
        /// </summary>
        public Double? occurrence_start_date { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHE.ZOCCURRENCEENDDATE
        /// </summary>
        public Double? occurrence_end_date { get; set; }
    }

    /// <summary>
    /// Unlike most records here, calendar_id and day are non-nullable, so an unset instance reports
    /// 0 for both instead of null. count and store_id stay nullable.
    /// </summary>
    public class OccurrenceCacheDaysModel
    {
        /// <summary>
        /// ZOCCURRENCECACHEDAYS.calendar_id
        /// </summary>
        public Int64 calendar_id { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHEDAYS.store_id
        /// </summary>
        public Int64? store_id { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHEDAYS.day
        /// </summary>
        public Double day { get; set; }
        /// <summary>
        /// ZOCCURRENCECACHEDAYS.count
        /// </summary>
        public Int64? count { get; set; }
    }
}
