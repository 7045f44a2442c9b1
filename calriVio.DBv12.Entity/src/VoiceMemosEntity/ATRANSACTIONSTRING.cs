/*
 * Row type for ATRANSACTIONSTRING: a Z_PK key, nullable Z_ENT and Z_OPT, and ZNAME.
 */
namespace calriVio.DBv12.Entity.VoiceMemosEntity
{
    public class ATRANSACTIONSTRING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
