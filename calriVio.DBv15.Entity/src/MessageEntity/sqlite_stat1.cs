/*
 * Mirrors SQLite's sqlite_stat1 statistics table; all three columns are untyped object values.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class sqlite_stat1 {
        public object tbl {get;set;}
        public object idx {get;set;}
        public object stat {get;set;}
    }
}
