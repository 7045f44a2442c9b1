/*
 * Holds one metadata row. Z_VERSION is non-nullable and defaults to 0.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class Z_METADATAModel
    {
        public long Z_VERSION { get; set; }
        public string Z_UUID { get; set; }
        public byte[] Z_PLIST { get; set; }

    }
}
