/*
 * Row type for ZENTITYREVISION: nullable ZRECORDING_ID, ZREVISION_ID and ZREVISION_TYPE numbers
 * beside a ZUNIQUEID string, mapped by name through SqlSugar.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ZENTITYREVISION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZRECORDING_ID { get; set; }
        public long? ZREVISION_ID { get; set; }
        public long? ZREVISION_TYPE { get; set; }
        public string ZUNIQUEID { get; set; }
    }
}
