/*
 * Row type for ZCLOUDRECORDING, mapped by SqlSugar through matching names. Every member except
 * Z_PK is nullable or a reference type, so missing values load as null.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ZCLOUDRECORDING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZFLAGS { get; set; }
        public long? ZITUNESPERSISTENTID { get; set; }
        public double? ZDATE { get; set; }
        public double? ZDURATION { get; set; }
        public double? ZEVICTIONDATE { get; set; }
        public string ZCKRECORDID { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
        /// <summary>
        /// Both byte-array columns are held as stored; nothing in this type parses them.
        /// </summary>
        public byte[] ZAUDIOFUTURE { get; set; }
        public byte[] ZCKRECORDSYSTEMFIELDS { get; set; }
    }
}
