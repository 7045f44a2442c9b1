/*
 * Holds one tag row in which only identifier and title may be null. item_count is stored as given
 * and is not computed from other rows here.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_tagsModel
    {
        public long id { get; set; }
        public long type { get; set; }
        public long level { get; set; }
        public string identifier { get; set; }
        public string title { get; set; }
        public double modification_timestamp { get; set; }
        public long item_count { get; set; }


    }
}
