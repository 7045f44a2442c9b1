/*
 * Maps one row of extended camera and video data: integer settings, floating-point measurements
 * and text for camera, lens and codec. All of them are nullable, so absent values read as null.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZEXTENDEDATTRIBUTES
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZFLASHFIRED { get; set; }
        public long? ZISO { get; set; }
        public long? ZMETERINGMODE { get; set; }
        public long? ZSAMPLERATE { get; set; }
        public long? ZTRACKFORMAT { get; set; }
        public long? ZWHITEBALANCE { get; set; }
        public long? ZASSET { get; set; }
        public double? ZAPERTURE { get; set; }
        public double? ZBITRATE { get; set; }
        public double? ZDURATION { get; set; }
        public double? ZEXPOSUREBIAS { get; set; }
        public double? ZFOCALLENGTH { get; set; }
        public double? ZFPS { get; set; }
        /// <summary>
        /// Coordinates are doubles that stay null when no position was stored. The asset record
        /// carries its own coordinate pair, and nothing here keeps the two in step.
        /// </summary>
        public double? ZLATITUDE { get; set; }
        public double? ZLONGITUDE { get; set; }
        public double? ZSHUTTERSPEED { get; set; }
        public string ZCAMERAMAKE { get; set; }
        public string ZCAMERAMODEL { get; set; }
        public string ZCODEC { get; set; }
        public string ZLENSMODEL { get; set; }
    }
}
