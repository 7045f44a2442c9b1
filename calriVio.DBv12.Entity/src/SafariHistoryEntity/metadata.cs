/*
 * Row type for metadata; value is typed object, so its runtime type can vary from row to row.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class metadata
    {
        public string key { get; set; }
        public object value { get; set; }
    }
}
