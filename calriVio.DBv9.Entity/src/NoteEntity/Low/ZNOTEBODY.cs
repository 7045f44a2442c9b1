/*
 * Note-body row. ZCONTENT is text while ZEXTERNALREPRESENTATION is raw bytes, and both may be
 * null, as may ZOWNER.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZNOTEBODY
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
