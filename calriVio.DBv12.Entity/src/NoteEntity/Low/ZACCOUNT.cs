/*
 * Maps ZACCOUNT rows of the older notes format. Z_PK is assigned by the database, the account
 * name, identifier and constraints path are strings, and the type, migration and ZDEFAULTSTORE
 * numbers are all nullable.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.NoteEntity.Low {
    public class ZACCOUNT {
        [SugarColumn(ColumnName = "Z_PK", IsPrimaryKey = true, IsIdentity = true)]
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDIDCHOOSETOMIGRATE { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZDEFAULTSTORE { get; set; }
        public string ZACCOUNTIDENTIFIER { get; set; }
        public string ZCONSTRAINTSPATH { get; set; }
        public string ZNAME { get; set; }
    }
}
