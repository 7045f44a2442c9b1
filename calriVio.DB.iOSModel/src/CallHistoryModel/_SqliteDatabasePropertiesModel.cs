/*
 * Same key and value text pair as _SqliteDatabasePropertiesModel in the MessageModel namespace,
 * declared again in this namespace.
 */
namespace calriVio.DB.iOSModel.CallHistoryModel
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
