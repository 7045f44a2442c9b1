/*
 * Holds one group change entry with every column nullable, record and sequence_number included. A
 * missing value therefore reads as null rather than 0, and no property is guaranteed to act as a
 * key.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABGroupChangesModel
    {
        public long? record
        {
            get;
            set;
        }
        public long? type
        {
            get;
            set;
        }
        public long? sequence_number
        {
            get;
            set;
        }
        public string ExternalIdentifier
        {
            get;
            set;
        }
        public long? StoreID
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
    }
}
