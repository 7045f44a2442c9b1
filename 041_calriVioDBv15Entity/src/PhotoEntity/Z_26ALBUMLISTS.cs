/*
 * One row of the iOS 15 photo library's album-list link table. Its columns carry the names of the
 * shared Z_ALBUMLISTSModel, which the mapping profile matches by name alone.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class Z_26ALBUMLISTS
    {
        public long Z_25ALBUMS { get; set; }

        public long Z_2ALBUMLISTS { get; set; }

        public long? Z_FOK_25ALBUMS { get; set; }
    }
}
