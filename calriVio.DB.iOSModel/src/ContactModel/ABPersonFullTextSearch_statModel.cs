/*
 * Pairs an id, a plain long, with a raw byte value.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonFullTextSearch_statModel
    {
        public long id
        {
            get;
            set;
        }
        public byte[] value
        {
            get;
            set;
        }
    }
}
