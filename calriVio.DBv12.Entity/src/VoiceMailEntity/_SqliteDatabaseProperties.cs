/*
 * Row type for _SqliteDatabaseProperties, with one string key and one string value per row.
 */
namespace calriVio.DBv12.Entity.VoiceMailEntity
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
