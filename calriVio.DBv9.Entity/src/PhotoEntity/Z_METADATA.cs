/*
 * Store metadata row; Z_PLIST comes back as raw bytes, not parsed.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
