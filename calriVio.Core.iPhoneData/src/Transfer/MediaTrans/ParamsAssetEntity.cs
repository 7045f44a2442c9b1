/*
 * Holds a media type name and an asset identifier as two strings.
 */
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.Transfer.MediaTrans
{
    public class ParamsAssetEntity
    {
        public string MediaTypeStr { get; set; }

        public string AssetID { get; set; }
    }
}
