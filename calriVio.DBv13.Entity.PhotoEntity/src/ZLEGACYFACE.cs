/*
 * Maps one face row: an identifier, nullable asset links, album identifier text and a rectangle
 * kept as undecoded bytes.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZLEGACYFACE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZIDENTIFIER { get; set; }
        public long? ZASSET { get; set; }
        public long? Z34_ASSET { get; set; }
        public string ZALBUMUUID { get; set; }
        public byte[] ZRELATIVERECTVALUE { get; set; }
    }
}
