/*
 * Holds one value under a parent_id; parent_id and key are nullable longs and value is text.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABMultiValueEntryModel
    {
        public long? parent_id
        {
            get;
            set;
        }
        public long? key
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
