/*
 * Holds one key/value property pair, both kept as unparsed strings.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class _SqliteDatabaseProperties
    {
        public string key { get; set; }
        public string value { get; set; }
    }
}
