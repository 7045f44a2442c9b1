/*
 * One search-data row. ZASSET and Z22_ASSET are separate nullable columns, and ZDATA stays an
 * uninterpreted byte array.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
{
    public class ZSEARCHDATA
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZVALID { get; set; }
        public long? ZASSET { get; set; }
        public long? Z22_ASSET { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
