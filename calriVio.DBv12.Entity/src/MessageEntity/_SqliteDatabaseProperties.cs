/*
 * Maps _SqliteDatabaseProperties as string key-value pairs with no key declared.
 */
using SqlSugar;

namespace calriVio.DBv12.Entity.MessageEntity {
    public class _SqliteDatabaseProperties {
        public string key { get; set; }
        public string value { get; set; }
    }
}
