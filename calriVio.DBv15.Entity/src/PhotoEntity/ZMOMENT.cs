/*
 * Holds one moment row. It has cached photo and video counts, a time-zone offset, and trash and
 * highlight columns. It also has an approximate location with its GPS accuracy, and start, end,
 * representative and modification dates as raw doubles. Titles and localized location names
 * complete it, the names kept as unparsed bytes.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZMOMENT  
    {
        public ZMOMENT ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZCACHEDCOUNT {get;set;}
        public int? ZCACHEDPHOTOSCOUNT {get;set;}
        public int? ZCACHEDVIDEOSCOUNT {get;set;}
        public int? ZORIGINATORSTATE {get;set;}
        public int? ZPROCESSEDLOCATION {get;set;}
        public int? ZTIMEZONEOFFSET {get;set;}
        public int? ZTRASHEDSTATE {get;set;}
        public int? ZHIGHLIGHT {get;set;}
        public float? ZAGGREGATIONSCORE {get;set;}
        /// <summary>
        /// Approximate latitude and longitude are float?, so only about seven significant digits
        /// survive, and nothing here converts them to double.
        /// </summary>
        public float? ZAPPROXIMATELATITUDE {get;set;}
        public float? ZAPPROXIMATELONGITUDE {get;set;}
        public double? ZENDDATE {get;set;}
        public float? ZGPSHORIZONTALACCURACY {get;set;}
        public double? ZMODIFICATIONDATE {get;set;}
        public double? ZREPRESENTATIVEDATE {get;set;}
        public double? ZSTARTDATE {get;set;}
        public string ZSUBTITLE {get;set;}
        public string ZTITLE {get;set;}
        public string ZUUID {get;set;}
        public byte [] ZLOCALIZEDLOCATIONNAMES {get;set;}

    }
}
