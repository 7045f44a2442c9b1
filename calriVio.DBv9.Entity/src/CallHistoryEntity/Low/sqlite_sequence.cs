/*
 * Holds one name/seq pair as untyped objects that callers must cast.
 */
namespace calriVio.DBv9.Entity.CallHistoryEntity.Low
{
    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }
}
