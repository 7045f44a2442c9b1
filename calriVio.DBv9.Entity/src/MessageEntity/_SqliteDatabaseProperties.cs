/*
 * Holds one key/value property pair; both stay strings, so numbers must be parsed by callers.
 */
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class _SqliteDatabaseProperties
    {
        private string _key;
        public string key { get { return _key; } set { _key = value; } }
        private string _value;
        public string value { get { return _value; } set { _value = value; } }
    }
}
