/*
 * Text key and value table; both columns read as strings, null when NULL.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
