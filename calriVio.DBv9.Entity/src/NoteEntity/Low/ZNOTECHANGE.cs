/*
 * Change row whose three id lists are stored as raw byte arrays. Nothing here decodes them, so
 * callers must parse the bytes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZNOTECHANGE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZSTORE { get; set; }
        public byte[] ZNOTEINTEGERIDS { get; set; }
        public byte[] ZNOTESERVERIDS { get; set; }
        public byte[] ZNOTESERVERINTIDS { get; set; }
    }
}
