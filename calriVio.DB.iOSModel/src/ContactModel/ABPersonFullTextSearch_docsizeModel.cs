/*
 * Pairs a docid, a plain long that is 0 until set, with its size bytes.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonFullTextSearch_docsizeModel
    {
        public long docid
        {
            get;
            set;
        }
        public byte[] size
        {
            get;
            set;
        }
    }
}
