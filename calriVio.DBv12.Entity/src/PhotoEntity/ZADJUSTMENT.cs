/*
 * Row type for ZADJUSTMENT: nullable ZASSET, Z30_ASSET and Z_FOK_ASSET numbers, a filter name
 * string, and filter settings kept as raw bytes.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZADJUSTMENT
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZIDENTIFIER { get; set; }
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        public long? Z_FOK_ASSET { get; set; }
        public string ZFILTERNAME { get; set; }
        public byte[] ZFILTERSETTINGS { get; set; }
    }
}
