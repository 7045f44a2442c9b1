/*
 * Maps ZICLOCATION rows, pairing ZLATITUDE and ZLONGITUDE as double? with a nullable ZATTACHMENT
 * number. Z_PK is assigned by the database, and ZPLACEMARKDATA stays raw bytes.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.New {
    public class ZICLOCATION {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZPLACEUPDATED { get; set; }
        public long? ZATTACHMENT { get; set; }
        public double? ZLATITUDE { get; set; }
        public double? ZLONGITUDE { get; set; }
        public byte[] ZPLACEMARKDATA { get; set; }
    }
}
