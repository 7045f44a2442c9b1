/*
 * Holds one key/value property pair as unparsed strings.
 */
namespace calriVio.DBv9.Entity.CallHistoryEntity.Low
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
