/*
 * Row type for the ATRANSACTION table, read and written through SqlSugar by name. Every column
 * except Z_PK is nullable or a reference type, so missing values load as null.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ATRANSACTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZAUTHORTS { get; set; }
        public long? ZBUNDLEIDTS { get; set; }
        public long? ZCONTEXTNAMETS { get; set; }
        public long? ZPROCESSIDTS { get; set; }
        public double? ZTIMESTAMP { get; set; }
        public string ZAUTHOR { get; set; }
        public string ZBUNDLEID { get; set; }
        public string ZCONTEXTNAME { get; set; }
        public string ZPROCESSID { get; set; }
        public byte[] ZQUERYGEN { get; set; }
    }
}
