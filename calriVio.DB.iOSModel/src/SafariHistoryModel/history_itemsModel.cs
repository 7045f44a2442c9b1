/*
 * Holds one history item row. All numbers are non-nullable long and default to 0, while the three
 * byte arrays stay null until assigned.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_itemsModel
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
