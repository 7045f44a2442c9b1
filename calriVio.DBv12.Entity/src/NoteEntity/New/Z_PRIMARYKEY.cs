/*
 * Maps Z_PRIMARYKEY rows keyed by Z_ENT, a column name every other note entity also carries, with
 * nullable Z_NAME, Z_SUPER and Z_MAX.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class Z_PRIMARYKEY {
        [SugarColumn(ColumnName = "Z_ENT", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
