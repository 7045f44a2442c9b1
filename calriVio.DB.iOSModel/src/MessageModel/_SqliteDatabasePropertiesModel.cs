/*
 * Holds one key and value pair of text, both nullable strings that start null.
 */
namespace calriVio.DB.iOSModel.MessageModel
{
    public class _SqliteDatabasePropertiesModel
    {
        public string key
        {
            get;
            set;
        }
        public string value
        {
            get;
            set;
        }
    }
}
