/*
 * Holds one ZNOTEBODY row: a ZOWNER integer, ZCONTENT text, an external content reference, and
 * ZEXTERNALREPRESENTATION kept as raw bytes.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZNOTEBODYModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZOWNER { get; set; }
        public string ZCONTENT { get; set; }
        public string ZEXTERNALCONTENTREF { get; set; }
        public byte[] ZEXTERNALREPRESENTATION { get; set; }
    }
}
