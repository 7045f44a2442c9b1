/*
 * Pairs a folder id with one ancestor id, so a folder with three ancestors needs three rows.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    public class folder_ancestors
    {
        public int id { get; set; }
        public int folder_id { get; set; }
        public int ancestor_id { get; set; }
    }
}
