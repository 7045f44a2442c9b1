/*
 * Holds one row of change records as settable properties. A new instance starts with Z_PK at 0 and
 * every other field null until a reader fills it.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class ACHANGEModel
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
