/*
 * Holds one segment directory entry keyed by the two plain longs level and idx. The three block
 * numbers are nullable, and root holds raw bytes kept by reference.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonFullTextSearch_segdirModel
    {
        public long level
        {
            get;
            set;
        }
        public long idx
        {
            get;
            set;
        }
        public long? start_block
        {
            get;
            set;
        }
        public long? leaves_end_block
        {
            get;
            set;
        }
        public long? end_block
        {
            get;
            set;
        }
        public byte[] root
        {
            get;
            set;
        }
    }
}
