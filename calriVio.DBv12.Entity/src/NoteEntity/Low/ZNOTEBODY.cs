/*
 * Maps ZNOTEBODY rows. ZCONTENT holds text as a string, ZEXTERNALREPRESENTATION holds raw bytes,
 * and ZOWNER is a nullable number with no declared link.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZNOTEBODY {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZOWNER { get; set; }
        public string ZCONTENT { get; set; }
        public string ZEXTERNALCONTENTREF { get; set; }
        public byte[] ZEXTERNALREPRESENTATION { get; set; }
    }
}
