/*
 * Record for a shared-album row read through SqlSugar, where each property name must match its
 * column. Z_PK is required, while counts, states and dates are nullable so that NULL survives the
 * read.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZMOMENTSHARE
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// The asset, photo, video and uploaded counts are separate columns, and nothing in this
        /// class keeps them consistent with one another.
        /// </summary>
        public long? ZASSETCOUNT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZLOCALPUBLISHSTATE { get; set; }
        public long? ZMODE { get; set; }
        public long? ZPHOTOSCOUNT { get; set; }
        public long? ZSHOULDIGNOREBUDGETS { get; set; }
        public long? ZSHOULDNOTIFYONUPLOADCOMPLETION { get; set; }
        public long? ZSTATUS { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        public long? ZUPLOADEDPHOTOSCOUNT { get; set; }
        public long? ZUPLOADEDVIDEOSCOUNT { get; set; }
        public long? ZVIDEOSCOUNT { get; set; }
        public double? ZCREATIONDATE { get; set; }
        public double? ZENDDATE { get; set; }
        public double? ZEXPIRYDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public string ZORIGINATINGSCOPEIDENTIFIER { get; set; }
        public string ZSCOPEIDENTIFIER { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
        public string ZSHAREURL { get; set; }
        /// <summary>
        /// Preview and thumbnail data are kept as raw bytes with no decoding.
        /// </summary>
        public byte[] ZPREVIEWDATA { get; set; }
        public byte[] ZTHUMBNAILIMAGEDATA { get; set; }
    }
}
