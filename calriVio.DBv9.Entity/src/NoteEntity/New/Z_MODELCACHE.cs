/*
 * One-column blob row, the same shape as the photo model-cache class.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class Z_MODELCACHE
    {
        public byte[] Z_CONTENT { get; set; }
    }
}
