/*
 * Holds one link row joining a Z_3EXTENDEDCURATEDASSETS key to a
 * Z_40MEMORIESBEINGEXTENDEDCURATEDASSETS key; both are required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MEMORIESBEINGEXTENDEDCURATEDASSETSModel
    {
        public long Z_3EXTENDEDCURATEDASSETS { get; set; }

        public long Z_40MEMORIESBEINGEXTENDEDCURATEDASSETS { get; set; }
    }
}
