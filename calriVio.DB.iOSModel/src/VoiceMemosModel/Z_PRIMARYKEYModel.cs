/*
 * Holds one key-counter row in which Z_ENT is required, while Z_SUPER and Z_MAX may be null.
 */
namespace calriVio.DB.iOSModel.VoiceMemosModel
{
    public class Z_PRIMARYKEYModel
    {
        public long Z_ENT { get; set; }
        public string Z_NAME { get; set; }
        public long? Z_SUPER { get; set; }
        public long? Z_MAX { get; set; }
    }
}
