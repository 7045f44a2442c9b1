/*
 * Holds one link row pairing a Z_3MOVIECURATEDASSETS key with a
 * Z_40MEMORIESBEINGMOVIECURATEDASSETS key, neither nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MEMORIESBEINGMOVIECURATEDASSETSModel
    {
        public long Z_3MOVIECURATEDASSETS { get; set; }

        public long Z_40MEMORIESBEINGMOVIECURATEDASSETS { get; set; }
    }
}
