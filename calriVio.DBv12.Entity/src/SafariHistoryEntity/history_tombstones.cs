/*
 * Row type for history_tombstones with one transcoded column.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_tombstones
    {
        public long id { get; set; }
        public double start_time { get; set; }
        public double end_time { get; set; }
        /// <summary>
        /// SqlSugar transcodes url on write and on read, so the raw column text need not match the
        /// property value.
        /// </summary>
        [SugarColumn(IsTranscoding =true)]
        public string url { get; set; }
        public long generation { get; set; }
    }
}
