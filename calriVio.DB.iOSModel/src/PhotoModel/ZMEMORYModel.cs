/*
 * Carries one memory row from the photo library database as a plain data holder: every member is
 * an automatic property with no checks, so values arrive and leave exactly as the database reader
 * set them. Z_PK is a non-nullable long and the only member sure to hold a value; the counts,
 * states and flags are nullable longs, the dates and score nullable doubles, the titles and ZUUID
 * strings, and five columns raw byte arrays. ZKEYASSET holds a number rather than an object, so
 * linking to the asset row is left to the caller.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// A new instance starts with Z_PK 0 and every other member null, so null alone cannot tell an
    /// unread column from a NULL one. The byte[] members such as ZMOVIEDATA and ZPHOTOSGRAPHDATA
    /// are stored undecoded and handed out by reference, so a caller that edits the array changes
    /// this object's data too. Pending counts are kept apart from ZPLAYCOUNT, ZSHARECOUNT and
    /// ZVIEWCOUNT, and nothing here adds them together; dates stay doubles with no conversion to
    /// DateTime.
    /// </summary>
    public class ZMEMORYModel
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
        //     ZCATEGORY
        public long? ZCATEGORY { get; set; }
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
        //     ZFAVORITE
        public long? ZFAVORITE { get; set; }
        //
        // Summary:
        //     ZFEATUREDSTATE
        public long? ZFEATUREDSTATE { get; set; }
        //
        // Summary:
        //     ZNOTIFICATIONSTATE
        public long? ZNOTIFICATIONSTATE { get; set; }
        //
        // Summary:
        //     ZPENDING
        public long? ZPENDING { get; set; }
        //
        // Summary:
        //     ZPENDINGPLAYCOUNT
        public long? ZPENDINGPLAYCOUNT { get; set; }
        //
        // Summary:
        //     ZPENDINGSHARECOUNT
        public long? ZPENDINGSHARECOUNT { get; set; }
        //
        // Summary:
        //     ZPENDINGVIEWCOUNT
        public long? ZPENDINGVIEWCOUNT { get; set; }
        //
        // Summary:
        //     ZPHOTOSGRAPHVERSION
        public long? ZPHOTOSGRAPHVERSION { get; set; }
        //
        // Summary:
        //     ZPLAYCOUNT
        public long? ZPLAYCOUNT { get; set; }
        //
        // Summary:
        //     ZREJECTED
        public long? ZREJECTED { get; set; }
        //
        // Summary:
        //     ZSHARECOUNT
        public long? ZSHARECOUNT { get; set; }
        //
        // Summary:
        //     ZSUBCATEGORY
        public long? ZSUBCATEGORY { get; set; }
        //
        // Summary:
        //     ZUSERCREATED
        public long? ZUSERCREATED { get; set; }
        //
        // Summary:
        //     ZVIEWCOUNT
        public long? ZVIEWCOUNT { get; set; }
        //
        // Summary:
        //     ZKEYASSET
        public long? ZKEYASSET { get; set; }
        //
        // Summary:
        //     ZCREATIONDATE
        public double? ZCREATIONDATE { get; set; }
        //
        // Summary:
        //     ZLASTMOVIEPLAYEDDATE
        public double? ZLASTMOVIEPLAYEDDATE { get; set; }
        //
        // Summary:
        //     ZLASTVIEWEDDATE
        public double? ZLASTVIEWEDDATE { get; set; }
        //
        // Summary:
        //     ZSCORE
        public double? ZSCORE { get; set; }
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
        //     ZMOVIEASSETSTATE
        public byte[] ZMOVIEASSETSTATE { get; set; }
        //
        // Summary:
        //     ZASSETLISTPREDICATE
        public byte[] ZASSETLISTPREDICATE { get; set; }
        //
        // Summary:
        //     ZBLACKLISTEDFEATURE
        public byte[] ZBLACKLISTEDFEATURE { get; set; }
        //
        // Summary:
        //     ZMOVIEDATA
        public byte[] ZMOVIEDATA { get; set; }
        //
        // Summary:
        //     ZPHOTOSGRAPHDATA
        public byte[] ZPHOTOSGRAPHDATA { get; set; }
    }
}
