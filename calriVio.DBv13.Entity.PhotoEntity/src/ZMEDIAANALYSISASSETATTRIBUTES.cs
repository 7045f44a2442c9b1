/*
 * Maps one media analysis row. Key frame and video range times are split into pairs of value and
 * timescale integers. Counts, version and asset links are nullable integers, and analysis scores
 * are nullable doubles.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZMEDIAANALYSISASSETATTRIBUTES
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// Each time is two separate nullable integers, and nothing here combines a value with its
        /// timescale. A caller doing so must handle a null or zero timescale.
        /// </summary>
        public long? ZBESTKEYFRAMETIMESCALE { get; set; }
        public long? ZBESTKEYFRAMEVALUE { get; set; }
        public long? ZBESTVIDEORANGEDURATIONTIMESCALE { get; set; }
        public long? ZBESTVIDEORANGEDURATIONVALUE { get; set; }
        public long? ZBESTVIDEORANGESTARTTIMESCALE { get; set; }
        public long? ZBESTVIDEORANGESTARTVALUE { get; set; }
        public long? ZFACECOUNT { get; set; }
        public long? ZMEDIAANALYSISVERSION { get; set; }
        public long? ZASSET { get; set; }
        public long? Z34_ASSET { get; set; }
        public double? ZACTIVITYSCORE { get; set; }
        public double? ZAUTOPLAYSUGGESTIONSCORE { get; set; }
        public double? ZBLURRINESSSCORE { get; set; }
        public double? ZEXPOSURESCORE { get; set; }
        public double? ZMEDIAANALYSISTIMESTAMP { get; set; }
        public double? ZVIDEOSCORE { get; set; }
        public long? ZAUDIOCLASSIFICATION { get; set; }
        public long? ZPACKEDBESTPLAYBACKRECT { get; set; }
    }
}
