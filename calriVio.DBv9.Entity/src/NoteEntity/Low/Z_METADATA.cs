/*
 * Same shape as the photo metadata row, kept in its own namespace.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
