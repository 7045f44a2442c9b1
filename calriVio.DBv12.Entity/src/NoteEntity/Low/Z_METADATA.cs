/*
 * Same shape as the New Z_METADATA: keyed by a database-assigned Z_VERSION, with Z_PLIST as raw
 * bytes.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class Z_METADATA {
        [SugarColumn(ColumnName = "Z_VERSION", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }
    }
}
