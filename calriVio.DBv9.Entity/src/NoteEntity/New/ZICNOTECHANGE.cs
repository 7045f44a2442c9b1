/*
 * Change row of the newer layout; both identifier lists arrive as byte arrays that callers must
 * decode themselves.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICNOTECHANGE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCHANGETYPE { get; set; }
        public long? ZFOLDER { get; set; }
        public byte[] ZLEGACYNOTEINTEGERIDS { get; set; }
        public byte[] ZNOTEIDENTIFIERS { get; set; }
    }
}
