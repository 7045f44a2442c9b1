/*
 * Key–value pair of strings; neither field is checked here, so null or repeated keys pass through.
 */
namespace calriVio.DBv15.Entity.MessageEntity {
    public class _SqliteDatabaseProperties {
        public string key {get;set;}
        public string value {get;set;}
    }
}
