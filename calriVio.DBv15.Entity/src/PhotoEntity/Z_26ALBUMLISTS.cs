/*
 * One row of the iOS 15 photo library's album-list link table. Its album columns carry the table's
 * own prefix; the mapping profile maps Z_26ALBUMS to the shared Z_ALBUMLISTSModel's Z_25ALBUMS.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class Z_26ALBUMLISTS
    {
        public long Z_26ALBUMS { get; set; }

        public long Z_2ALBUMLISTS { get; set; }

        public long? Z_FOK_26ALBUMS { get; set; }
    }
}
