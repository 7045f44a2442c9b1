/*
 * Counterpart of the VoiceMemosEntity ATRANSACTIONSTRING: a key, nullable Z_ENT and Z_OPT, and
 * ZNAME.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ATRANSACTIONSTRING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
