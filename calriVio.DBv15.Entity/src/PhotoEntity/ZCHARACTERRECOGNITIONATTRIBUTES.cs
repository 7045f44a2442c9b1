/*
 * Holds one row whose ZDATA bytes are kept opaque, tagged with an int? ZALGORITHMVERSION and a
 * double? ZADJUSTMENTVERSION; nothing here parses the bytes.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZCHARACTERRECOGNITIONATTRIBUTES
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZALGORITHMVERSION { get; set; }
        public int? ZMEDIAANALYSISASSETATTRIBUTES { get; set; }
        public double? ZADJUSTMENTVERSION { get; set; }
        public byte[] ZDATA { get; set; }
    }
}
