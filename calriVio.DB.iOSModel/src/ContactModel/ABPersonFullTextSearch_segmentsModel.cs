/*
 * Pairs a blockid, a plain long, with the raw bytes of that block.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonFullTextSearch_segmentsModel
    {
        public long blockid
        {
            get;
            set;
        }
        public byte[] block
        {
            get;
            set;
        }
    }
}
