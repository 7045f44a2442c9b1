/*
 * Holds one key and value string pair, both null until set.
 */
namespace calriVio.DBv8.Entity.BookmarkEntity
{
    public class sync_properties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
