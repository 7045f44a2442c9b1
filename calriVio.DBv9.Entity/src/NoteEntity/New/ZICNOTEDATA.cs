/*
 * Note-data row whose ZDATA is carried as raw, undecoded bytes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICNOTEDATA
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
