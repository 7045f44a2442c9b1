/*
 * Maps ZICNOTEDATA rows. ZNOTE holds a plain nullable number, and the ZDATA payload, with its
 * crypto vector and tag, is read and written as untouched byte arrays.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZICNOTEDATA {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZNOTE { get; set; }
        public byte[] ZCRYPTOINITIALIZATIONVECTOR { get; set; }
        public byte[] ZCRYPTOTAG { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
