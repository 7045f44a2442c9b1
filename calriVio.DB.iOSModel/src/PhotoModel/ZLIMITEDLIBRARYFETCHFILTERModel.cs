/*
 * Holds one fetch-filter row: an application identifier string, two numeric fields, and
 * ZFETCHFILTERDATA kept as raw bytes with no decoding.
 */
namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZLIMITEDLIBRARYFETCHFILTERModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        public long? ZLASTKNOWNPROCESSIDENTIFIER { get; set; }

        public long? ZSTATE { get; set; }

        public string ZAPPLICATIONIDENTIFIER { get; set; }

        public byte[] ZFETCHFILTERDATA { get; set; }
    }
}
