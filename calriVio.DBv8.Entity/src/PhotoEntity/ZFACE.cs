/*
 * A face row with an identifier and asset values as nullable integers, an album UUID string, and
 * ZRELATIVERECTVALUE as raw bytes that this class never parses.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZFACE
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZIDENTIFIER { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
        public string ZALBUMUUID { get; set; }
        public byte[] ZRELATIVERECTVALUE { get; set; }
    }
}
