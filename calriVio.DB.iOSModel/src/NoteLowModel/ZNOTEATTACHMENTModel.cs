/*
 * Holds one ZNOTEATTACHMENT row: a ZNOTE integer plus content ID, file name and MIME type strings,
 * all of which may be null.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZNOTEATTACHMENTModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public string ZCONTENTID { get; set; }
        public string ZFILENAME { get; set; }
        public string ZMIMETYPE { get; set; }
    }
}
