/*
 * Holds one entry with four nullable longs, record_id, property_id, identifier and
 * sequence_number, and two text ids, record_uid and identifier_uid, so no column here is
 * guaranteed to hold a value.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonMultiValueDeletesModel
    {
        public long? record_id
        {
            get;
            set;
        }
        public long? property_id
        {
            get;
            set;
        }
        public long? identifier
        {
            get;
            set;
        }
        public long? sequence_number
        {
            get;
            set;
        }
        public string record_uid
        {
            get;
            set;
        }
        public string identifier_uid
        {
            get;
            set;
        }
    }
}
