/*
 * Row type for history_items. visit_count and the score columns are non-nullable longs, so a new
 * instance holds 0 there, while the three byte arrays are not parsed.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_items
    {
        public long id { get; set; }
        public string url { get; set; }
        public string domain_expansion { get; set; }
        public long visit_count { get; set; }
        public byte[] daily_visit_counts { get; set; }
        public byte[] weekly_visit_counts { get; set; }
        public byte[] autocomplete_triggers { get; set; }
        public long should_recompute_derived_visit_counts { get; set; }
        public long visit_count_score { get; set; }
    }
}
