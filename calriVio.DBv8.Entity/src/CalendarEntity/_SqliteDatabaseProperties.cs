/*
 * Holds one key and value string pair, both null until set.
 */
namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
