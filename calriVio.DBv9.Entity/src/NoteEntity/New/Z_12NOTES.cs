/*
 * Link row of two required key columns, with no Z_PK.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class Z_12NOTES
    {
        public long Z_12FOLDERS { get; set; }
        public long Z_9NOTES { get; set; }
    }
}
