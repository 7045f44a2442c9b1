/*
 * Holds a required version number, a UUID string and a raw Z_PLIST blob that is left undecoded.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
