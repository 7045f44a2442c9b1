/*
 * Holds one link row pairing a Z_3KEYASSETS key with a Z_55SUGGESTIONSBEINGKEYASSETS key, both
 * required.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class Z_SUGGESTIONSBEINGKEYASSETSModel
    {
        public long Z_3KEYASSETS { get; set; }

        public long Z_55SUGGESTIONSBEINGKEYASSETS { get; set; }
    }
}
