/*
 * Represents one moment row as automatic properties with no validation, which the database reader
 * fills and callers only read. Z_PK is required; the cached counts, trashed state, time-zone
 * offset and the references ZHIGHLIGHT, ZMEGAMOMENTLIST and ZYEARMOMENTLIST are nullable longs,
 * the last three holding row numbers only, not loaded objects. Latitude, longitude, GPS accuracy,
 * score and the four dates are nullable doubles.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Nothing ties the fields together: ZCACHEDCOUNT is not checked against ZCACHEDPHOTOSCOUNT
    /// plus ZCACHEDVIDEOSCOUNT, and ZSTARTDATE is not checked to come before ZENDDATE, so a row
    /// with 3 photos, 2 videos and a count of 4 is stored as given. ZLOCALIZEDLOCATIONNAMES is kept
    /// as raw bytes with no decoding here.
    /// </summary>
    public class ZMOMENTModel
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
        //     ZCACHEDCOUNT
        public long? ZCACHEDCOUNT { get; set; }
        //
        // Summary:
        //     ZCACHEDPHOTOSCOUNT
        public long? ZCACHEDPHOTOSCOUNT { get; set; }
        //
        // Summary:
        //     ZCACHEDVIDEOSCOUNT
        public long? ZCACHEDVIDEOSCOUNT { get; set; }
        //
        // Summary:
        //     ZPROCESSEDLOCATION
        public long? ZPROCESSEDLOCATION { get; set; }
        //
        // Summary:
        //     ZTIMEZONEOFFSET
        public long? ZTIMEZONEOFFSET { get; set; }
        //
        // Summary:
        //     ZTRASHEDSTATE
        public long? ZTRASHEDSTATE { get; set; }
        //
        // Summary:
        //     ZHIGHLIGHT
        public long? ZHIGHLIGHT { get; set; }
        //
        // Summary:
        //     ZMEGAMOMENTLIST
        public long? ZMEGAMOMENTLIST { get; set; }
        //
        // Summary:
        //     ZYEARMOMENTLIST
        public long? ZYEARMOMENTLIST { get; set; }
        //
        // Summary:
        //     ZAGGREGATIONSCORE
        public double? ZAGGREGATIONSCORE { get; set; }
        //
        // Summary:
        //     ZAPPROXIMATELATITUDE
        public double? ZAPPROXIMATELATITUDE { get; set; }
        //
        // Summary:
        //     ZAPPROXIMATELONGITUDE
        public double? ZAPPROXIMATELONGITUDE { get; set; }
        //
        // Summary:
        //     ZENDDATE
        public double? ZENDDATE { get; set; }
        //
        // Summary:
        //     ZMODIFICATIONDATE
        public double? ZMODIFICATIONDATE { get; set; }
        //
        // Summary:
        //     ZREPRESENTATIVEDATE
        public double? ZREPRESENTATIVEDATE { get; set; }
        //
        // Summary:
        //     ZSTARTDATE
        public double? ZSTARTDATE { get; set; }
        //
        // Summary:
        //     ZSUBTITLE
        public string ZSUBTITLE { get; set; }
        //
        // Summary:
        //     ZTITLE
        public string ZTITLE { get; set; }
        //
        // Summary:
        //     ZUUID
        public string ZUUID { get; set; }
        //
        // Summary:
        //     ZLOCALIZEDLOCATIONNAMES
        public byte[] ZLOCALIZEDLOCATIONNAMES { get; set; }
        //
        // Summary:
        //     ZGPSHORIZONTALACCURACY
        public double? ZGPSHORIZONTALACCURACY { get; set; }
    }
}
