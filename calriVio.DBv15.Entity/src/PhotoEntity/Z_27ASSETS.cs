/*
 * One row of the iOS 15 photo library's album-to-asset link table. Its album column carries the
 * table's own prefix; the mapping profile maps it to the shared Z_ASSETSModel's Z_26ALBUMS.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class Z_27ASSETS
    {
        public long Z_27ALBUMS { get; set; }

        public long Z_3ASSETS { get; set; }

        public long? Z_FOK_3ASSETS { get; set; }
    }
}
