/*
 * Holds a single non-nullable generation int, 0 until set.
 */
namespace calriVio.DBv8.Entity.BookmarkEntity
{
    public class generations
    {
        public int generation { get; set; }
    }
}
