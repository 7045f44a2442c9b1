/*
 * Pairs a folder_id with one ancestor_id; all three ints default to 0.
 */
namespace calriVio.DBv8.Entity.BookmarkEntity
{
    public class folder_ancestors
    {
        public int id { get; set; }
        public int folder_id { get; set; }
        public int ancestor_id { get; set; }
    }
}
