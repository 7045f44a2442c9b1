/*
 * One row of Z_11NOTES, the iOS 10 notes store's link from a note (Z_8NOTES) to its folder
 * (Z_11FOLDERS).
 */
namespace calriVio.DBv10.Entity.NoteEntity.New
{
    public class Z_11NOTES
    {
        public long Z_8NOTES { get; set; }

        public long Z_11FOLDERS { get; set; }
    }
}
