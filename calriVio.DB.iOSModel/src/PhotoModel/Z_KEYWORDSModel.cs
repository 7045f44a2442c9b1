/*
 * Holds one link row pairing an asset-attributes key with a keyword key, both required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_KEYWORDSModel
    {
        public long Z_ASSETATTRIBUTES { get; set; }

        public long Z_36KEYWORDS { get; set; }
    }
}
