/*
 * Row type for ZRECORDING, mapped by SqlSugar through matching class and property names. Only Z_PK
 * is a non-nullable value, so a new instance holds 0 there and null everywhere else until set.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ZRECORDING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZITUNESPERSISTENTID { get; set; }
        public long? ZLABELPRESET { get; set; }
        public long? ZPENDINGRESTORE { get; set; }
        public long? ZRECORDINGID { get; set; }
        public long? ZSYNCED { get; set; }
        public double? ZDATE { get; set; }
        public double? ZDURATION { get; set; }
        public string ZCUSTOMLABEL { get; set; }
        public string ZPATH { get; set; }
        public string ZUNIQUEID { get; set; }
    }
}
