/*
 * Holds one row of a two-column link table pairing a Z_17CLUSTERREJECTEDFACES key with a
 * Z_44CLUSTERREJECTEDPERSONS key, both non-nullable.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_CLUSTERREJECTEDPERSONSModel
    {
        public long Z_17CLUSTERREJECTEDFACES { get; set; }

        public long Z_44CLUSTERREJECTEDPERSONS { get; set; }
    }
}
