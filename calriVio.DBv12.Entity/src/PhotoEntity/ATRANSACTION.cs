/*
 * Row type for this ATRANSACTION table, with the same columns as the VoiceMemosEntity class of
 * that name. The string columns and the TS-suffixed long columns are all nullable.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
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
