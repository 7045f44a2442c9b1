/*
 * Holds one name/seq pair as untyped objects, so callers must cast or convert each value before
 * use.
 */
namespace calriVio.DBv9.Entity.MessageEntity
{
    public class sqlite_sequence
    {
        private object _name;
        public object name { get { return _name; } set { _name = value; } }
        private object _seq;
        public object seq { get { return _seq; } set { _seq = value; } }
    }
}
