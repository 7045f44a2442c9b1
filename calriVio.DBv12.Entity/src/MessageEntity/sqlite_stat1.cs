/*
 * Maps SQLite's sqlite_stat1 statistics table, with every column typed as object.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class sqlite_stat1 {
        public object tbl { get; set; }
        public object idx { get; set; }
        public object stat { get; set; }
    }
}
