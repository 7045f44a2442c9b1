/*
 * Reads a search-data row. ZDATA stays an opaque byte array, and ZVALID is a nullable number
 * rather than a bool.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZSEARCHDATA
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZVALID { get; set; }
        public long? ZASSET { get; set; }
        public long? Z30_ASSET { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
