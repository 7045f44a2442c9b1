/*
 * Maps ZNOTEATTACHMENT rows. ZNOTE is a plain nullable number, and the content id, file name and
 * MIME type are optional strings; no file bytes are stored in this table.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZNOTEATTACHMENT {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public string ZCONTENTID { get; set; }
        public string ZFILENAME { get; set; }
        public string ZMIMETYPE { get; set; }
    }
}
