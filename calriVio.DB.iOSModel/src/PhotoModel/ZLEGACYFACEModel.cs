/*
 * Holds one legacy face row, linked to an asset by number and to an album by UUID string, with its
 * ZRELATIVERECTVALUE kept as raw, undecoded bytes.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZLEGACYFACEModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZIDENTIFIER { get; set; }

        public long? ZASSET { get; set; }

        public string ZALBUMUUID { get; set; }

        public byte[] ZRELATIVERECTVALUE { get; set; }
    }
}
