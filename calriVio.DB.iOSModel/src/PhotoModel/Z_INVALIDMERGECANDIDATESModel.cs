/*
 * Holds one link row pairing a z_44INVALIDMERGECANDIDATES key with a REFLEXIVE key, both
 * non-nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_INVALIDMERGECANDIDATESModel
    {
        public long z_44INVALIDMERGECANDIDATES { get; set; }

        public long REFLEXIVE { get; set; }
    }
}
