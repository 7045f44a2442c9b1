/*
 * Holds a single integer generation value; the class has no key property.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    public class generations
    {
        public int generation { get; set; }
    }
}
