/*
 * Holds one memory row: category codes, favourite, rejected and featured flags, and view, play and
 * share counters with separate pending counters. It also holds a key-asset column, dates, a score,
 * title strings, and several opaque byte arrays for movie, predicate and graph data. Except for
 * Z_PK every column is nullable, so callers must check values before use.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZMEMORY  
    {
        public ZMEMORY ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZCATEGORY {get;set;}
        public int? ZCLOUDDELETESTATE {get;set;}
        public int? ZCLOUDLOCALSTATE {get;set;}
        public int? ZFAVORITE {get;set;}
        public int? ZFEATUREDSTATE {get;set;}
        public int? ZNOTIFICATIONSTATE {get;set;}
        /// <summary>
        /// Each pending count sits beside a matching total (ZPLAYCOUNT, ZSHARECOUNT, ZVIEWCOUNT);
        /// the two are separate columns, and nothing here adds one to the other.
        /// </summary>
        public int? ZPENDINGPLAYCOUNT {get;set;}
        public int? ZPENDINGSHARECOUNT {get;set;}
        public int? ZPENDINGSTATE {get;set;}
        public int? ZPENDINGVIEWCOUNT {get;set;}
        public int? ZPHOTOSGRAPHVERSION {get;set;}
        public int? ZPLAYCOUNT {get;set;}
        public int? ZREJECTED {get;set;}
        public int? ZSHARECOUNT {get;set;}
        public int? ZSTORYCOLORGRADEKIND {get;set;}
        public int? ZSTORYSERIALIZEDTITLECATEGORY {get;set;}
        public int? ZSUBCATEGORY {get;set;}
        public int? ZSYNDICATEDCONTENTSTATE {get;set;}
        public int? ZUSERACTIONOPTIONS {get;set;}
        public int? ZVIEWCOUNT {get;set;}
        public int? ZKEYASSET {get;set;}
        public double? ZCREATIONDATE {get;set;}
        public double? ZLASTENRICHMENTDATE {get;set;}
        public double? ZLASTMOVIEPLAYEDDATE {get;set;}
        public double? ZLASTVIEWEDDATE {get;set;}
        public float? ZSCORE {get;set;}
        public string ZGRAPHMEMORYIDENTIFIER {get;set;}
        public string ZSUBTITLE {get;set;}
        public string ZTITLE {get;set;}
        public string ZUUID {get;set;}
        /// <summary>
        /// These five byte arrays are carried as raw blobs and never decoded by this class.
        /// </summary>
        public byte [] ZMOVIEASSETSTATE {get;set;}
        public byte [] ZASSETLISTPREDICATE {get;set;}
        public byte [] ZBLACKLISTEDFEATURE {get;set;}
        public byte [] ZMOVIEDATA {get;set;}
        public byte [] ZPHOTOSGRAPHDATA {get;set;}

    }
}
