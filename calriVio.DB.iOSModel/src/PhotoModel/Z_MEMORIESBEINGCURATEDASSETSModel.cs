/*
 * Holds one link row pairing a Z_3CURATEDASSETS key with a Z_40MEMORIESBEINGCURATEDASSETS key,
 * neither nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MEMORIESBEINGCURATEDASSETSModel
    {
        public long Z_3CURATEDASSETS { get; set; }

        public long Z_40MEMORIESBEINGCURATEDASSETS { get; set; }
    }
}
