/*
 * Holds one ZICNOTEDATA row: a ZNOTE integer plus three byte-array columns.
 */
namespace calriVio.DB.iOSModel.NoteModel
{
    public class ZICNOTEDATAModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOTAG { get; set; }
        /// <summary>
        /// Raw bytes as given; nothing here reads or decodes them.
        /// </summary>
        public byte[] ZDATA { get; set; }
    }
}
