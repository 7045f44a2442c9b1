/*
 * Holds a name and seq pair typed object, so callers must test or cast whatever value was stored
 * before using it.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    public class Sqlite_SequenceModel
    {
        public object name
        {
            get;
            set;
        }
        public object seq
        {
            get;
            set;
        }
    }
}
