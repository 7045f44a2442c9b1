/*
 * A search-data row with a validity integer, asset values in plain and Z23_ forms, and a ZDATA
 * byte array kept undecoded.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZSEARCHDATA
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZVALID { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
