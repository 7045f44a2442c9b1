/*
 * Holds one row of a media-analysis attribute table as plain auto-properties with no logic, so the
 * database reader fills them and callers read the values back unchanged. Z_PK is the only
 * non-nullable member; every other column is a nullable long or double, so a SQL NULL can be told
 * apart from zero. Each property name equals the column named in its summary, and keeping the two
 * identical is what ties a property to its column.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Paired columns such as ZBESTKEYFRAMEVALUE and ZBESTKEYFRAMETIMESCALE stay as two separate
    /// raw numbers, and ZPACKEDBESTPLAYBACKRECT stays one long; nothing here combines, divides or
    /// unpacks them, so a consumer must do that itself and must handle either half of a pair being
    /// null.
    /// </summary>
    public class ZMEDIAANALYSISASSETATTRIBUTESModel
    {
        //
        // Summary:
        //     Z_PK
        public long Z_PK { get; set; }
        //
        // Summary:
        //     Z_ENT
        public long? Z_ENT { get; set; }
        //
        // Summary:
        //     Z_OPT
        public long? Z_OPT { get; set; }
        //
        // Summary:
        //     ZAUDIOCLASSIFICATION
        public long? ZAUDIOCLASSIFICATION { get; set; }
        //
        // Summary:
        //     ZBESTKEYFRAMETIMESCALE
        public long? ZBESTKEYFRAMETIMESCALE { get; set; }
        //
        // Summary:
        //     ZBESTKEYFRAMEVALUE
        public long? ZBESTKEYFRAMEVALUE { get; set; }
        //
        // Summary:
        //     ZBESTVIDEORANGEDURATIONTIMESCALE
        public long? ZBESTVIDEORANGEDURATIONTIMESCALE { get; set; }
        //
        // Summary:
        //     ZBESTVIDEORANGEDURATIONVALUE
        public long? ZBESTVIDEORANGEDURATIONVALUE { get; set; }
        //
        // Summary:
        //     ZBESTVIDEORANGESTARTTIMESCALE
        public long? ZBESTVIDEORANGESTARTTIMESCALE { get; set; }
        //
        // Summary:
        //     ZBESTVIDEORANGESTARTVALUE
        public long? ZBESTVIDEORANGESTARTVALUE { get; set; }
        //
        // Summary:
        //     ZFACECOUNT
        public long? ZFACECOUNT { get; set; }
        //
        // Summary:
        //     ZMEDIAANALYSISVERSION
        public long? ZMEDIAANALYSISVERSION { get; set; }
        //
        // Summary:
        //     ZPACKEDBESTPLAYBACKRECT
        public long? ZPACKEDBESTPLAYBACKRECT { get; set; }
        //
        // Summary:
        //     ZASSET
        public long? ZASSET { get; set; }
        //
        // Summary:
        //     ZACTIVITYSCORE
        public double? ZACTIVITYSCORE { get; set; }
        //
        // Summary:
        //     ZAUTOPLAYSUGGESTIONSCORE
        public double? ZAUTOPLAYSUGGESTIONSCORE { get; set; }
        //
        // Summary:
        //     ZBLURRINESSSCORE
        public double? ZBLURRINESSSCORE { get; set; }
        //
        // Summary:
        //     ZEXPOSURESCORE
        public double? ZEXPOSURESCORE { get; set; }
        //
        // Summary:
        //     ZMEDIAANALYSISTIMESTAMP
        public double? ZMEDIAANALYSISTIMESTAMP { get; set; }
        //
        // Summary:
        //     ZVIDEOSCORE
        public double? ZVIDEOSCORE { get; set; }
    }
}
