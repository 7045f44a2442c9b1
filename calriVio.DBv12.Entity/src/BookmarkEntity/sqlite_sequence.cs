/*
 * Same shape as the calendar sqlite_sequence class, with both properties object-typed.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
