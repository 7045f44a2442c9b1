/*
 * Holds one client cursor row: a plain ROWID, nullable store_id and
 * latest_consumed_sequence_number, a double? timestamp that may carry a fraction, and a text
 * client_identifier.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ClientCursorModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public long? store_id
        {
            get;
            set;
        }
        public long? latest_consumed_sequence_number
        {
            get;
            set;
        }
        public double? latest_consumed_timestamp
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
