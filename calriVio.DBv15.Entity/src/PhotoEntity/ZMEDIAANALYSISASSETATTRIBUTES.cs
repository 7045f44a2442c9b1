/*
 * Holds one media-analysis row for an asset: analysis version and timestamp, face count, a
 * rotation direction with its confidence, several quality scores as floats, and colour
 * normalization data as raw bytes. Every column except Z_PK is nullable, so a missing value stays
 * null rather than zero.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZMEDIAANALYSISASSETATTRIBUTES  
    {
        public ZMEDIAANALYSISASSETATTRIBUTES ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZAUDIOCLASSIFICATION {get;set;}
        /// <summary>
        /// The best-video-range start and duration each come as a separate value integer and
        /// timescale integer; this class stores the four numbers apart and never divides or
        /// combines them.
        /// </summary>
        public int? ZBESTVIDEORANGEDURATIONTIMESCALE {get;set;}
        public int? ZBESTVIDEORANGEDURATIONVALUE {get;set;}
        public int? ZBESTVIDEORANGESTARTTIMESCALE {get;set;}
        public int? ZBESTVIDEORANGESTARTVALUE {get;set;}
        public int? ZFACECOUNT {get;set;}
        public int? ZMEDIAANALYSISVERSION {get;set;}
        public int? ZPACKEDBESTPLAYBACKRECT {get;set;}
        public int? ZPROBABLEROTATIONDIRECTION {get;set;}
        public int? ZSCREENTIMEDEVICEIMAGESENSITIVITY {get;set;}
        public int? ZSYNDICATIONPROCESSINGVALUE {get;set;}
        public int? ZSYNDICATIONPROCESSINGVERSION {get;set;}
        public int? ZASSET {get;set;}
        public int? ZCHARACTERRECOGNITIONATTRIBUTES {get;set;}
        public float? ZACTIVITYSCORE {get;set;}
        public float? ZAUTOPLAYSUGGESTIONSCORE {get;set;}
        public float? ZBLURRINESSSCORE {get;set;}
        public float? ZEXPOSURESCORE {get;set;}
        public double? ZMEDIAANALYSISTIMESTAMP {get;set;}
        public float? ZPROBABLEROTATIONDIRECTIONCONFIDENCE {get;set;}
        public float? ZVIDEOSCORE {get;set;}
        public byte [] ZCOLORNORMALIZATIONDATA {get;set;}

    }
}
