/*
 * Maps SQLite's sqlite_sequence table. Both columns are typed object, so their runtime type must
 * be checked before use.
 */
namespace calriVio.DBv12.Entity.VoiceMailEntity
{
    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
