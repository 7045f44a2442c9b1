/*
 * Reads a scene-print row whose ZDATA payload is kept as raw bytes without any decoding.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZSCENEPRINT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZADDITIONALASSETATTRIBUTES { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
