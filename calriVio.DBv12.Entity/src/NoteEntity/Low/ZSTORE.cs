/*
 * Maps ZSTORE rows, keyed by a database-assigned Z_PK. ZACCOUNT is a nullable number, while
 * ZEXTERNALIDENTIFIER, ZNAME and ZSYNCANCHOR are strings.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZSTORE {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZEXTERNALIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
        public string ZSYNCANCHOR { get; set; }
    }
}
