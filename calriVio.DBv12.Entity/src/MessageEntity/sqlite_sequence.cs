/*
 * Maps SQLite's sqlite_sequence table, with both columns typed as object.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class sqlite_sequence {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
