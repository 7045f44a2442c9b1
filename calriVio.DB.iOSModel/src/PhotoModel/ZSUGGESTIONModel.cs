/*
 * Carries one suggestion row as automatic properties with no logic, set by the database reader and
 * read by callers. Z_PK is the only required value; cached counts, cloud and notification states,
 * type, subtype, version and featured state are nullable longs, six dates nullable doubles, titles
 * and ZUUID strings, and ZACTIONDATA and ZFEATURESDATA undecoded byte arrays.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// Dates such as ZRELEVANTUNTILDATE and ZEXPUNGEDATE are only stored and never compared with
    /// the current time here, so this class does not decide whether a suggestion is still relevant.
    /// ZCACHEDCOUNT is not checked against the photo and video counts, and a null date stays null
    /// rather than becoming zero. ZFEATUREDSTATE is declared last, apart from the other longs, but
    /// is read and written like them.
    /// </summary>
    public class ZSUGGESTIONModel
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
        //     ZCLOUDDELETESTATE
        public long? ZCLOUDDELETESTATE { get; set; }
        //
        // Summary:
        //     ZCLOUDLOCALSTATE
        public long? ZCLOUDLOCALSTATE { get; set; }
        //
        // Summary:
        //     ZNOTIFICATIONSTATE
        public long? ZNOTIFICATIONSTATE { get; set; }
        //
        // Summary:
        //     ZSTATE
        public long? ZSTATE { get; set; }
        //
        // Summary:
        //     ZSUBTYPE
        public long? ZSUBTYPE { get; set; }
        //
        // Summary:
        //     ZTYPE
        public long? ZTYPE { get; set; }
        //
        // Summary:
        //     ZVERSION
        public long? ZVERSION { get; set; }
        //
        // Summary:
        //     ZACTIVATIONDATE
        public double? ZACTIVATIONDATE { get; set; }
        //
        // Summary:
        //     ZCREATIONDATE
        public double? ZCREATIONDATE { get; set; }
        //
        // Summary:
        //     ZENDDATE
        public double? ZENDDATE { get; set; }
        //
        // Summary:
        //     ZEXPUNGEDATE
        public double? ZEXPUNGEDATE { get; set; }
        //
        // Summary:
        //     ZRELEVANTUNTILDATE
        public double? ZRELEVANTUNTILDATE { get; set; }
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
        //     ZACTIONDATA
        public byte[] ZACTIONDATA { get; set; }
        //
        // Summary:
        //     ZFEATURESDATA
        public byte[] ZFEATURESDATA { get; set; }
        //
        // Summary:
        //     ZFEATUREDSTATE
        public long? ZFEATUREDSTATE { get; set; }
    }
}
