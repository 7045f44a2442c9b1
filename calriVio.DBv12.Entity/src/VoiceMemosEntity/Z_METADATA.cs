/*
 * Row type for Z_METADATA: a version number, a UUID string and raw Z_PLIST bytes.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class Z_METADATA
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
