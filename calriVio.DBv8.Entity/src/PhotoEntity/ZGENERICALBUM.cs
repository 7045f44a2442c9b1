/*
 * Holds one album row as a wide set of auto-properties with no logic. Z_PK is the only
 * non-nullable member. Counts, states, ordering keys, cloud settings and links are all int?, dates
 * are double?, names and identifiers are strings, and two members keep raw bytes. An absent column
 * therefore stays null rather than taking a default number.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZGENERICALBUM
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZALBUMTOFOLDERORDERKEY { get; set; }
        /// <summary>
        /// The three cached counts are separate nullable ints. Nothing here recomputes them or
        /// checks that the photo and video counts add up to ZCACHEDCOUNT.
        /// </summary>
        public int? ZCACHEDCOUNT { get; set; }
        public int? ZCACHEDPHOTOSCOUNT { get; set; }
        public int? ZCACHEDVIDEOSCOUNT { get; set; }
        public int? ZCLOUDLOCALSTATE { get; set; }
        public int? ZCLOUDSERVERSTATE { get; set; }
        public int? ZCUSTOMSORTASCENDING { get; set; }
        public int? ZCUSTOMSORTKEY { get; set; }
        /// <summary>
        /// ZISPINNED and the other yes/no-style members are int?, not bool, so they carry the
        /// stored integer as it is.
        /// </summary>
        public int? ZISPINNED { get; set; }
        public int? ZKIND { get; set; }
        public int? ZPENDINGITEMSCOUNT { get; set; }
        public int? ZPENDINGITEMSTYPE { get; set; }
        public int? ZTRASHEDSTATE { get; set; }
        public int? ZUNUSED_17241844 { get; set; }
        /// <summary>
        /// Each key-asset value comes paired with a Z23_ variant. Both halves of a pair are
        /// independent nullable ints.
        /// </summary>
        public int? ZCUSTOMKEYASSET { get; set; }
        public int? Z23_CUSTOMKEYASSET { get; set; }
        public int? ZKEYASSET { get; set; }
        public int? Z23_KEYASSET { get; set; }
        public int? ZPARENTFOLDER { get; set; }
        public int? ZSECONDARYKEYASSET { get; set; }
        public int? Z23_SECONDARYKEYASSET { get; set; }
        public int? ZTERTIARYKEYASSET { get; set; }
        public int? Z23_TERTIARYKEYASSET { get; set; }
        public int? ZCLOUDALBUMSUBTYPE { get; set; }
        public int? ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }
        public int? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }
        public int? ZCLOUDNOTIFICATIONSENABLED { get; set; }
        public int? ZCLOUDOWNEREMAILKEY { get; set; }
        public int? ZCLOUDPUBLICURLENABLED { get; set; }
        public int? ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }
        public int? ZCLOUDRELATIONSHIPSTATE { get; set; }
        public int? ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }
        public int? ZHASUNSEENCONTENT { get; set; }
        public int? ZISOWNED { get; set; }
        public int? ZUNSEENASSETSCOUNT { get; set; }
        public int? ZKEYASSETFACEIDENTIFIER { get; set; }
        public int? ZKEYASSETFACETHUMBNAILINDEX { get; set; }
        public int? ZWALLPAPERALBUMTYPE { get; set; }
        public int? Z_FOK_PARENTFOLDER { get; set; }
        /// <summary>
        /// All seven dates are double?, so fractional values survive. None of them is checked
        /// against another, for example ZSTARTDATE against ZENDDATE.
        /// </summary>
        public double? ZENDDATE { get; set; }
        public double? ZSTARTDATE { get; set; }
        public double? ZTRASHEDDATE { get; set; }
        public double? ZCLOUDCREATIONDATE { get; set; }
        public double? ZCLOUDLASTCONTRIBUTIONDATE { get; set; }
        public double? ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }
        public double? ZCLOUDSUBSCRIPTIONDATE { get; set; }
        public string ZCLOUDGUID { get; set; }
        public string ZIMPORTSESSIONID { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
        public string ZCLOUDOWNERFIRSTNAME { get; set; }
        public string ZCLOUDOWNERFULLNAME { get; set; }
        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }
        public string ZCLOUDOWNERLASTNAME { get; set; }
        public string ZCLOUDPERSONID { get; set; }
        public string ZPUBLICURL { get; set; }
        public string ZCUSTOMQUERYTYPE { get; set; }
        /// <summary>
        /// ZCLOUDMETADATA and ZCUSTOMQUERYPARAMETERS keep raw bytes that this class never decodes.
        /// </summary>
        public byte[] ZCLOUDMETADATA { get; set; }
        public byte[] ZCUSTOMQUERYPARAMETERS { get; set; }
    }
}
