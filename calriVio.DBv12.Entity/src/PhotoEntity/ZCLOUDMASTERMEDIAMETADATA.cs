/*
 * Row type for ZCLOUDMASTERMEDIAMETADATA: a nullable ZCLOUDMASTER number and a ZDATA payload kept
 * as raw bytes.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCLOUDMASTERMEDIAMETADATA
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCLOUDMASTER { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
