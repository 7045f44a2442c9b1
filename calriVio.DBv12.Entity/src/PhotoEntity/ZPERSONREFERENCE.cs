/*
 * Reads one person-reference row. ZPERSON and ZASSETATTRIBUTES are nullable numbers, and
 * ZPERSONDATA stays an undecoded byte array.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZPERSONREFERENCE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        public long? ZPERSON { get; set; }
        public string ZPERSONUUID { get; set; }
        public byte[] ZPERSONDATA { get; set; }
    }
}
