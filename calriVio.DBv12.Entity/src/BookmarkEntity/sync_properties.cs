/*
 * Carries a sync_properties row: a text key and its text value.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class sync_properties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
