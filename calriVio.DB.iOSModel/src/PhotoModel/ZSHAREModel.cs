/*
 * Represents one share row as a property-only class: the database reader assigns each
 * auto-property and callers read them back with no conversion. Z_PK is required; states,
 * permission, scope type, flags such as ZFORCESYNCATTEMPTED and the asset, photo and video counts
 * are nullable longs, the four dates nullable doubles, identifiers, title and ZSHAREURL strings,
 * and preview and thumbnail data raw byte arrays.
 */
using calriVio.DB.iOSModel.Base;

namespace calriVio.DB.iOSModel.PhotoModel
{
    /// <summary>
    /// The counts are not tied together: ZASSETCOUNT is not checked against ZPHOTOSCOUNT plus
    /// ZVIDEOSCOUNT, nor uploaded counts against totals, so a share with 10 photos, 4 videos and 12
    /// assets is kept exactly so. Yes/no columns such as ZSHOULDIGNOREBUDGETS stay nullable longs,
    /// leaving null and values other than 0 and 1 to the caller. ZEXPIRYDATE is a raw double, so
    /// deciding whether a share has expired needs a conversion this class does not do. Participant
    /// rows point at a share through their own key columns; this class holds no list of them.
    /// </summary>
    public class ZSHAREModel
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
        //     ZCLOUDDELETESTATE
        public long? ZCLOUDDELETESTATE { get; set; }
        //
        // Summary:
        //     ZLOCALPUBLISHSTATE
        public long? ZLOCALPUBLISHSTATE { get; set; }
        //
        // Summary:
        //     ZPUBLICPERMISSION
        public long? ZPUBLICPERMISSION { get; set; }
        //
        // Summary:
        //     ZSCOPETYPE
        public long? ZSCOPETYPE { get; set; }
        //
        // Summary:
        //     ZSTATUS
        public long? ZSTATUS { get; set; }
        //
        // Summary:
        //     ZTRASHEDSTATE
        public long? ZTRASHEDSTATE { get; set; }
        //
        // Summary:
        //     ZASSETCOUNT
        public long? ZASSETCOUNT { get; set; }
        //
        // Summary:
        //     ZFORCESYNCATTEMPTED
        public long? ZFORCESYNCATTEMPTED { get; set; }
        //
        // Summary:
        //     ZPHOTOSCOUNT
        public long? ZPHOTOSCOUNT { get; set; }
        //
        // Summary:
        //     ZSHOULDIGNOREBUDGETS
        public long? ZSHOULDIGNOREBUDGETS { get; set; }
        //
        // Summary:
        //     ZSHOULDNOTIFYONUPLOADCOMPLETION
        public long? ZSHOULDNOTIFYONUPLOADCOMPLETION { get; set; }
        //
        // Summary:
        //     ZUPLOADEDPHOTOSCOUNT
        public long? ZUPLOADEDPHOTOSCOUNT { get; set; }
        //
        // Summary:
        //     ZUPLOADEDVIDEOSCOUNT
        public long? ZUPLOADEDVIDEOSCOUNT { get; set; }
        //
        // Summary:
        //     ZVIDEOSCOUNT
        public long? ZVIDEOSCOUNT { get; set; }
        //
        // Summary:
        //     ZCREATIONDATE
        public double? ZCREATIONDATE { get; set; }
        //
        // Summary:
        //     ZEXPIRYDATE
        public double? ZEXPIRYDATE { get; set; }
        //
        // Summary:
        //     ZENDDATE
        public double? ZENDDATE { get; set; }
        //
        // Summary:
        //     ZSTARTDATE
        public double? ZSTARTDATE { get; set; }
        //
        // Summary:
        //     ZSCOPEIDENTIFIER
        public string ZSCOPEIDENTIFIER { get; set; }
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
        //     ZORIGINATINGSCOPEIDENTIFIER
        public string ZORIGINATINGSCOPEIDENTIFIER { get; set; }
        //
        // Summary:
        //     ZSHAREURL
        public string ZSHAREURL { get; set; }
        //
        // Summary:
        //     ZPREVIEWDATA
        public byte[] ZPREVIEWDATA { get; set; }
        //
        // Summary:
        //     ZTHUMBNAILIMAGEDATA
        public byte[] ZTHUMBNAILIMAGEDATA { get; set; }
    }
}
