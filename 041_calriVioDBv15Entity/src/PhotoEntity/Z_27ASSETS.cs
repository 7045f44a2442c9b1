/*
 * One row of the iOS 15 photo library's album-to-asset link table. Its columns carry the names of
 * the shared Z_ASSETSModel, which the mapping profile matches by name alone.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class Z_27ASSETS
    {
        public long Z_26ALBUMS { get; set; }

        public long Z_3ASSETS { get; set; }

        public long? Z_FOK_3ASSETS { get; set; }
    }
}
