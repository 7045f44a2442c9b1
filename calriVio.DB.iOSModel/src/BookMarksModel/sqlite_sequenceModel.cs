/*
 * SQLite's own sqlite_sequence row of the bookmarks database, name and seq kept untyped as read.
 */
namespace calriVio.DB.iOSModel.BookMarksModel
{
    public class sqlite_sequenceModel
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
