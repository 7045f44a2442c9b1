/*
 * Holds one link row with required Z_26ALBUMS and Z_3ASSETS keys and a nullable Z_FOK_3ASSETS
 * value.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_ASSETSModel
    {
        public long Z_26ALBUMS { get; set; }

        public long Z_3ASSETS { get; set; }

        public long? Z_FOK_3ASSETS { get; set; }
    }
}
