/*
 * Mirrors SQLite's sqlite_sequence table; name and seq are object, so callers check the runtime
 * type before casting.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class sqlite_sequence {
        public sqlite_sequence() {}
        public object name {get;set;}
        public object seq {get;set;}
    }
}
