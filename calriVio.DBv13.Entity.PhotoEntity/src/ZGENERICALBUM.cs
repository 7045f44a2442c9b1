/*
 * Maps one album row. Counts, flags, sort keys and links are nullable integers, and dates are
 * doubles. There is also title, owner and identity text, plus several raw byte arrays. SqlSugar
 * fills it by matching property names to columns, so a renamed property would no longer line up
 * with its column.
 */
namespace calriVio.DBv13.Entity.PhotoEntity
{
    public class ZGENERICALBUM
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        /// <summary>
        /// The cached counts are stored values read as they are. Nothing here recounts the album's
        /// assets, so they can differ from a count taken from the asset rows.
        /// </summary>
        public long? ZCACHEDCOUNT { get; set; }
        public long? ZCACHEDPHOTOSCOUNT { get; set; }
        public long? ZCACHEDVIDEOSCOUNT { get; set; }
        public long? ZCLOUDDELETESTATE { get; set; }
        public long? ZCLOUDLOCALSTATE { get; set; }
        public long? ZCUSTOMSORTASCENDING { get; set; }
        public long? ZCUSTOMSORTKEY { get; set; }
        /// <summary>
        /// Yes-or-no states such as pinned, owned or unseen are integers, not bools. Callers
        /// compare them against numbers and must also allow for null.
        /// </summary>
        public long? ZISPINNED { get; set; }
        public long? ZKIND { get; set; }
        public long? ZPENDINGITEMSCOUNT { get; set; }
        public long? ZPENDINGITEMSTYPE { get; set; }
        public long? ZSYNCEVENTORDERKEY { get; set; }
        public long? ZTRASHEDSTATE { get; set; }
        /// <summary>
        /// Each key asset column and its Z34_ twin is a separate nullable integer, and either may
        /// be null independently of the other.
        /// </summary>
        public long? ZCUSTOMKEYASSET { get; set; }
        public long? Z34_CUSTOMKEYASSET { get; set; }
        public long? ZKEYASSET { get; set; }
        public long? Z34_KEYASSET { get; set; }
        public long? ZPARENTFOLDER { get; set; }
        public long? ZSECONDARYKEYASSET { get; set; }
        public long? Z34_SECONDARYKEYASSET { get; set; }
        public long? ZTERTIARYKEYASSET { get; set; }
        public long? Z34_TERTIARYKEYASSET { get; set; }
        public long? ZCLOUDALBUMSUBTYPE { get; set; }
        public long? ZCLOUDMULTIPLECONTRIBUTORSENABLED { get; set; }
        public long? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL { get; set; }
        public long? ZCLOUDNOTIFICATIONSENABLED { get; set; }
        public long? ZCLOUDOWNEREMAILKEY { get; set; }
        public long? ZCLOUDOWNERISWHITELISTED { get; set; }
        public long? ZCLOUDPUBLICURLENABLED { get; set; }
        public long? ZCLOUDPUBLICURLENABLEDLOCAL { get; set; }
        public long? ZCLOUDRELATIONSHIPSTATE { get; set; }
        public long? ZCLOUDRELATIONSHIPSTATELOCAL { get; set; }
        public long? ZHASUNSEENCONTENT { get; set; }
        public long? ZISOWNED { get; set; }
        public long? ZUNSEENASSETSCOUNT { get; set; }
        public long? ZKEYASSETFACEIDENTIFIER { get; set; }
        public long? ZKEYASSETFACETHUMBNAILINDEX { get; set; }
        public long? Z_FOK_PARENTFOLDER { get; set; }
        /// <summary>
        /// Every date here is a raw double as stored; no conversion to a calendar date happens in
        /// this record.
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
        /// Cloud metadata, query parameters, project data and user query data stay as raw bytes,
        /// and are null when the stored cell is NULL.
        /// </summary>
        public byte[] ZCLOUDMETADATA { get; set; }
        public byte[] ZCUSTOMQUERYPARAMETERS { get; set; }
        public string ZPROJECTEXTENSIONIDENTIFIER { get; set; }
        public string ZPROJECTRENDERUUID { get; set; }
        public byte[] ZPROJECTDATA { get; set; }
        public string ZPROJECTDOCUMENTTYPE { get; set; }
        public byte[] ZUSERQUERYDATA { get; set; }
        /// <summary>
        /// The creation date sits after the byte arrays but maps like the other doubles, because
        /// matching is by name, not by position.
        /// </summary>
        public double? ZCREATIONDATE { get; set; }
    }
}
