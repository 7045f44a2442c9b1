/*
 * Holds one link row pairing two non-nullable keys, so each instance is identified only by the
 * pair.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_REJECTEDPERSONSModel
    {
        public long Z_17REJECTEDFACES { get; set; }

        public long Z_44REJECTEDPERSONS { get; set; }
    }
}
