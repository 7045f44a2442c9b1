/*
 * Holds one face-print row. Its ZDATA blob is kept as raw bytes with no decoding, and ZFACE ties
 * it to a face by number.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZDETECTEDFACEPRINTModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZFACEPRINTVERSION { get; set; }

        public long? ZFACE { get; set; }

        public byte[] ZDATA { get; set; }
    }
}
