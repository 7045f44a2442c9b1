/*
 * Holds one key and value pair from the database's property table, both kept as text.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    /// <summary>
    /// Both properties start null, and nothing here keeps keys unique across instances.
    /// </summary>
    public class _SqliteDatabasePropertiesModel
    {
        /// <summary>
        /// _SqliteDatabaseProperties._SqliteDatabaseProperties.key
        /// </summary>
        public string key { get; set; }
        /// <summary>
        /// _SqliteDatabaseProperties._SqliteDatabaseProperties.value
        /// </summary>
        public string value { get; set; }
    }
}
