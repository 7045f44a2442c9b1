/*
 * Holds one ZICSERVERCHANGETOKEN row. ZCKSERVERCHANGETOKENDATA is kept as opaque bytes, and scope
 * and account are nullable integers.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ZICSERVERCHANGETOKENModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDATABASESCOPE { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZOWNERNAME { get; set; }
        public string ZZONENAME { get; set; }
        public byte[] ZCKSERVERCHANGETOKENDATA { get; set; }
    }
}
