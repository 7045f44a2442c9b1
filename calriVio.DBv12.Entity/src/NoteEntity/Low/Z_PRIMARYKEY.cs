/*
 * Same shape as the New Z_PRIMARYKEY: keyed by Z_ENT, which is left out of inserts, with nullable
 * name, super and max columns.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class Z_PRIMARYKEY {
        [SugarColumn(ColumnName = "Z_ENT", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
