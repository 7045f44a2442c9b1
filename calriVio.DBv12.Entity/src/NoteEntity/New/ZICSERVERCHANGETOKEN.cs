/*
 * Maps ZICSERVERCHANGETOKEN rows, pairing owner and zone name strings with nullable ZDATABASESCOPE
 * and ZACCOUNT numbers. The token, ZCKSERVERCHANGETOKENDATA, stays an opaque byte array.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZICSERVERCHANGETOKEN {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDATABASESCOPE { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZOWNERNAME { get; set; }
        public string ZZONENAME { get; set; }
        public byte[] ZCKSERVERCHANGETOKENDATA { get; set; }
    }
}
