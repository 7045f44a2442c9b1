/*
 * One adjustment row: nullable integer identifiers and links, a filter name string, and a settings
 * blob kept as undecoded bytes.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZADJUSTMENT
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZIDENTIFIER { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
        public int? Z_FOK_ASSET { get; set; }
        public string ZFILTERNAME { get; set; }
        public byte[] ZFILTERSETTINGS { get; set; }
    }
}
