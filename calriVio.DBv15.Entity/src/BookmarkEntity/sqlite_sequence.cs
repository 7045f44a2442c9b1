/*
 * Mirrors SQLite's internal table, which records the highest AUTOINCREMENT value issued per table.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    public class sqlite_sequence
    {
        /// <summary>
        /// Typed object, so callers must convert it to string or a number themselves.
        /// </summary>
        public object name { get; set; }
        public object seq { get; set; }
    }
}
