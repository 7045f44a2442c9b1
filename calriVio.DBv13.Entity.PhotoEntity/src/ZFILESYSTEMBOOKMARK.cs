/*
 * Maps one bookmark row: a nullable resource link, a path relative to a volume and the raw
 * bookmark bytes, left undecoded.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZFILESYSTEMBOOKMARK
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZRESOURCE { get; set; }
        public string ZPATHRELATIVETOVOLUME { get; set; }
        public byte[] ZBOOKMARKDATA { get; set; }
    }
}
