/*
 * Holds one string key and string value pair, with no numeric key.
 */
namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
