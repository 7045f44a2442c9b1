/*
 * Holds one row of two long ids and a double timestamp, all non-nullable.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_items_to_tagsModel
    {
        public long history_item { get; set; }
        public long tag_id { get; set; }
        public double timestamp { get; set; }
    }
}
