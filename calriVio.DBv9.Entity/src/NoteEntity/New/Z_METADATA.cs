/*
 * Metadata row; Z_PLIST stays raw bytes, the same as in the other namespaces.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
