/*
 * Holds a name and seq pair typed object, the same shape as Sqlite_SequenceModel in the
 * MessageModel namespace.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class sqlite_sequenceModel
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
