/*
 * Maps Z_METADATA rows, keyed by a database-assigned Z_VERSION instead of Z_PK, with Z_PLIST kept
 * as raw bytes.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class Z_METADATA {
        [SugarColumn(ColumnName = "Z_VERSION", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
