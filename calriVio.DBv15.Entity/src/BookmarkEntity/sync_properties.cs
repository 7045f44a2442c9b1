/*
 * Holds one sync setting as a plain string key and string value, with no typing or parsing.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    public class sync_properties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
