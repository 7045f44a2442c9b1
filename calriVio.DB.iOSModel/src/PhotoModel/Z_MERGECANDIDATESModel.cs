/*
 * Holds one link row of a z_44MERGECANDIDATES key and a REFLEXIVE key, both required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_MERGECANDIDATESModel
    {
        public long z_44MERGECANDIDATES { get; set; }

        public long REFLEXIVE { get; set; }
    }
}
