/*
 * Maps ZICSEARCHINDEXTRANSACTION rows: a database-assigned Z_PK, an optional string ZIDENTIFIER
 * and an optional numeric ZLASTTRANSACTIONID.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZICSEARCHINDEXTRANSACTION {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZLASTTRANSACTIONID { get; set; }
        public string ZIDENTIFIER { get; set; }
    }
}
