/*
 * Row type for the ACHANGE table; SqlSugar matches class and property names to table and column
 * names by default, so every member must keep its exact spelling.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ACHANGE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZENTITY { get; set; }
        public long? ZENTITYPK { get; set; }
        public long? ZTRANSACTIONID { get; set; }
        public byte[] ZCOLUMNS { get; set; }
        public byte[] ZTOMBSTONE0 { get; set; }
        public byte[] ZTOMBSTONE1 { get; set; }
        public byte[] ZTOMBSTONE2 { get; set; }
        public byte[] ZTOMBSTONE3 { get; set; }
    }
}
