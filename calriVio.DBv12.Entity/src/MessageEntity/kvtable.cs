/*
 * Maps the kvtable table, named by the class rather than the file, holding string keys with
 * raw-byte values.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class kvtable {
        [SugarColumn(ColumnName = "ROWID", IsPrimaryKey = true, IsIdentity = true)]
        public long ROWID { get; set; }
        public string key { get; set; }
        public byte[] value { get; set; }
    }
}
