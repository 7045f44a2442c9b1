/*
 * Holds one row of extended capture attributes for an asset: camera settings, lens, camera and
 * codec text, frame rate, bitrate, duration and location. Apart from the non-null Z_PK, every
 * column is nullable, so a missing reading stays null instead of becoming zero.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZEXTENDEDATTRIBUTES  
    {
        public ZEXTENDEDATTRIBUTES ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZFLASHFIRED {get;set;}
        public int? ZISO {get;set;}
        public int? ZMETERINGMODE {get;set;}
        public int? ZSAMPLERATE {get;set;}
        public int? ZSLUSHPRESET {get;set;}
        public int? ZSLUSHVERSION {get;set;}
        public int? ZTRACKFORMAT {get;set;}
        public int? ZWHITEBALANCE {get;set;}
        public int? ZASSET {get;set;}
        public float? ZAPERTURE {get;set;}
        public float? ZBITRATE {get;set;}
        public float? ZDURATION {get;set;}
        public float? ZEXPOSUREBIAS {get;set;}
        public float? ZFOCALLENGTH {get;set;}
        public float? ZFPS {get;set;}
        /// <summary>
        /// Latitude and longitude are float?, which keeps about seven significant digits; a
        /// longitude of 123.456789 is held as roughly 123.4568.
        /// </summary>
        public float? ZLATITUDE {get;set;}
        public float? ZLONGITUDE {get;set;}
        public float? ZSHUTTERSPEED {get;set;}
        public float? ZSLUSHSCENEBIAS {get;set;}
        public float? ZSLUSHWARMTHBIAS {get;set;}
        public string ZCAMERAMAKE {get;set;}
        public string ZCAMERAMODEL {get;set;}
        public string ZCODEC {get;set;}
        public string ZLENSMODEL {get;set;}

    }
}
