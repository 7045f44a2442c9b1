/*
 * Pairs a nullable sequence_number with a text client_identifier.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ClientSequenceModel
    {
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
