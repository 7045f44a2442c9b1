/*
 * Row type for this ACHANGE table, identical in shape to the VoiceMemosEntity ACHANGE. Only the
 * namespace separates the two, so a file's using directives decide which one its code binds to.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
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
