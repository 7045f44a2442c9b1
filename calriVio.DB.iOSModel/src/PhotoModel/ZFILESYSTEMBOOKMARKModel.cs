/*
 * Holds one bookmark row: a path string relative to a volume, the ZRESOURCE link number, and the
 * bookmark blob kept as raw, undecoded bytes.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZFILESYSTEMBOOKMARKModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZRESOURCE { get; set; }

        public string ZPATHRELATIVETOVOLUME { get; set; }

        public byte[] ZBOOKMARKDATA { get; set; }
    }
}
