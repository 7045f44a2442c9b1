/*
 * Link row holding exactly two required numeric columns.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class Z_4PREVIEWIMAGES
    {
        public long Z_4ATTACHMENTS { get; set; }
        public long Z_5PREVIEWIMAGES { get; set; }
    }
}
