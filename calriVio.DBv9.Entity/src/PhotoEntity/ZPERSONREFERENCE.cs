/*
 * One person-reference row. Every column but Z_PK is nullable, and ZPERSONDATA comes through as
 * raw, unparsed bytes.
 */
namespace calriVio.DBv9.Entity.PhotoEntity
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
