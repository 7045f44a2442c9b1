/*
 * Holds one consumed-change entry for a client. store_id, consumed_entity_class,
 * consumed_entity_id, consumed_change_id and sequence_number are all nullable longs, and
 * client_identifier is text, so no column here is guaranteed non-null.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ClientCursorConsumedModel
    {
        public long? store_id
        {
            get;
            set;
        }
        public long? consumed_entity_class
        {
            get;
            set;
        }
        public long? consumed_entity_id
        {
            get;
            set;
        }
        public long? consumed_change_id
        {
            get;
            set;
        }
        public long? sequence_number
        {
            get;
            set;
        }
        public string client_identifier
        {
            get;
            set;
        }
    }
}
