/*
 * Carries one highlight row from the photo library as a class of automatic properties, filled by
 * the database reader and read by callers without any conversion or checks. Z_PK is the only
 * required member; counts, state and version codes, the two time-zone offsets and seven references
 * to other rows are nullable longs, the dates and promotion score nullable doubles, and titles and
 * description strings. The references, including ZPARENTPHOTOSHIGHLIGHT and
 * ZPARENTDAYGROUPPHOTOSHIGHLIGHT, are plain keys, so building a tree of highlights means looking
 * rows up by those numbers.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// If a parent key names a row of this same table, nothing here stops a row from naming itself
    /// or forming a cycle, so code that climbs from a highlight through its parents should stop
    /// when a key repeats. The asset counts (ZASSETSCOUNT, ZEXTENDEDCOUNT, ZSUMMARYCOUNT and the
    /// day-group ones) are independent numbers with no relation enforced between them.
    /// ZSTARTTIMEZONEOFFSET and ZENDTIMEZONEOFFSET sit apart from the double dates and are never
    /// applied to them by this class.
    /// </summary>
    public class ZPHOTOSHIGHLIGHTModel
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
        //     ZASSETSCOUNT
        public long? ZASSETSCOUNT { get; set; }
        //
        // Summary:
        //     ZCATEGORY
        public long? ZCATEGORY { get; set; }
        //
        // Summary:
        //     ZDAYGROUPASSETSCOUNT
        public long? ZDAYGROUPASSETSCOUNT { get; set; }
        //
        // Summary:
        //     ZDAYGROUPEXTENDEDASSETSCOUNT
        public long? ZDAYGROUPEXTENDEDASSETSCOUNT { get; set; }
        //
        // Summary:
        //     ZDAYGROUPSUMMARYASSETSCOUNT
        public long? ZDAYGROUPSUMMARYASSETSCOUNT { get; set; }
        //
        // Summary:
        //     ZENDTIMEZONEOFFSET
        public long? ZENDTIMEZONEOFFSET { get; set; }
        //
        // Summary:
        //     ZENRICHMENTSTATE
        public long? ZENRICHMENTSTATE { get; set; }
        //
        // Summary:
        //     ZENRICHMENTVERSION
        public long? ZENRICHMENTVERSION { get; set; }
        //
        // Summary:
        //     ZEXTENDEDCOUNT
        public long? ZEXTENDEDCOUNT { get; set; }
        //
        // Summary:
        //     ZHIGHLIGHTVERSION
        public long? ZHIGHLIGHTVERSION { get; set; }
        //
        // Summary:
        //     ZISCURATED
        public long? ZISCURATED { get; set; }
        //
        // Summary:
        //     ZKIND
        public long? ZKIND { get; set; }
        //
        // Summary:
        //     ZMOOD
        public long? ZMOOD { get; set; }
        //
        // Summary:
        //     ZSTARTTIMEZONEOFFSET
        public long? ZSTARTTIMEZONEOFFSET { get; set; }
        //
        // Summary:
        //     ZSUMMARYCOUNT
        public long? ZSUMMARYCOUNT { get; set; }
        //
        // Summary:
        //     ZTYPE
        public long? ZTYPE { get; set; }
        //
        // Summary:
        //     ZVISIBILITYSTATE
        public long? ZVISIBILITYSTATE { get; set; }
        //
        // Summary:
        //     ZDAYGROUPKEYASSET
        public long? ZDAYGROUPKEYASSET { get; set; }
        //
        // Summary:
        //     ZKEYASSET
        public long? ZKEYASSET { get; set; }
        //
        // Summary:
        //     ZMONTHFIRSTASSET
        public long? ZMONTHFIRSTASSET { get; set; }
        //
        // Summary:
        //     ZMONTHKEYASSET
        public long? ZMONTHKEYASSET { get; set; }
        //
        // Summary:
        //     ZPARENTDAYGROUPPHOTOSHIGHLIGHT
        public long? ZPARENTDAYGROUPPHOTOSHIGHLIGHT { get; set; }
        //
        // Summary:
        //     ZPARENTPHOTOSHIGHLIGHT
        public long? ZPARENTPHOTOSHIGHLIGHT { get; set; }
        //
        // Summary:
        //     ZYEARKEYASSET
        public long? ZYEARKEYASSET { get; set; }
        //
        // Summary:
        //     ZENDDATE
        public double? ZENDDATE { get; set; }
        //
        // Summary:
        //     ZPROMOTIONSCORE
        public double? ZPROMOTIONSCORE { get; set; }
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
        //     ZVERBOSESMARTDESCRIPTION
        public string ZVERBOSESMARTDESCRIPTION { get; set; }
    }
}
