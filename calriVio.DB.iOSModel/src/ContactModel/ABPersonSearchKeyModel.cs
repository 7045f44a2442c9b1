/*
 * Holds two raw byte keys for one nullable person_id; both arrays are kept by reference and start
 * null.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonSearchKeyModel
    {
        public long? person_id
        {
            get;
            set;
        }
        public byte[] SearchKey
        {
            get;
            set;
        }
        public byte[] NameOnlySearchKey
        {
            get;
            set;
        }
    }
}
