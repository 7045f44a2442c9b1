/*
 * Contact-database copy of SQLite's sqlite_sequence row; name and seq are untyped object.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class sqlite_sequence {
        public sqlite_sequence() {}
        public object name {get;set;}
        public object seq {get;set;}
    }
}
