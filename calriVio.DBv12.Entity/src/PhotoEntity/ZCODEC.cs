/*
 * Row type for ZCODEC: a key, nullable Z_ENT and Z_OPT, and a four-character-code name string.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZCODEC
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZFOURCHARCODENAME { get; set; }
    }
}
