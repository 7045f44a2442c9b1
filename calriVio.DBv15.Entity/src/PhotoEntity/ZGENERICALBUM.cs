/*
 * Holds one album row with many more columns than a basic album needs. They cover cached item
 * counts, sort and pin flags, trash state, several key-asset columns and a parent-folder column.
 * They also cover shared-cloud owner and subscription fields, project fields and custom query
 * data. Everything except Z_PK is nullable, so any column may come back null and callers must
 * check HasValue before use. Flags are plain int? values rather than bool, and dates are raw
 * doubles.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZGENERICALBUM  
    {
        public ZGENERICALBUM ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        /// <summary>
        /// The cached counts are stored values, not computed from any asset list here, and nothing
        /// in this class keeps them in step with the assets.
        /// </summary>
        public int? ZCACHEDCOUNT {get;set;}
        public int? ZCACHEDPHOTOSCOUNT {get;set;}
        public int? ZCACHEDVIDEOSCOUNT {get;set;}
        public int? ZCLOUDDELETESTATE {get;set;}
        public int? ZCLOUDLOCALSTATE {get;set;}
        public int? ZCUSTOMSORTASCENDING {get;set;}
        public int? ZCUSTOMSORTKEY {get;set;}
        /// <summary>
        /// Flags such as ZISPINNED and ZISPROTOTYPE are int? rather than bool, so a caller compares
        /// numbers and must decide how null is treated.
        /// </summary>
        public int? ZISPINNED {get;set;}
        public int? ZISPROTOTYPE {get;set;}
        public int? ZKIND {get;set;}
        public int? ZPENDINGITEMSCOUNT {get;set;}
        public int? ZPENDINGITEMSTYPE {get;set;}
        public int? ZSYNCEVENTORDERKEY {get;set;}
        public int? ZTRASHEDSTATE {get;set;}
        public int? ZCUSTOMKEYASSET {get;set;}
        public int? ZKEYASSET {get;set;}
        public int? ZPARENTFOLDER {get;set;}
        public int? ZSECONDARYKEYASSET {get;set;}
        public int? ZTERTIARYKEYASSET {get;set;}
        public int? ZCLOUDALBUMSUBTYPE {get;set;}
        public int? ZCLOUDMULTIPLECONTRIBUTORSENABLED {get;set;}
        public int? ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL {get;set;}
        public int? ZCLOUDNOTIFICATIONSENABLED {get;set;}
        public int? ZCLOUDOWNEREMAILKEY {get;set;}
        public int? ZCLOUDOWNERISWHITELISTED {get;set;}
        public int? ZCLOUDPUBLICURLENABLED {get;set;}
        public int? ZCLOUDPUBLICURLENABLEDLOCAL {get;set;}
        public int? ZCLOUDRELATIONSHIPSTATE {get;set;}
        public int? ZCLOUDRELATIONSHIPSTATELOCAL {get;set;}
        public int? ZHASUNSEENCONTENT {get;set;}
        public int? ZISOWNED {get;set;}
        public int? ZUNSEENASSETSCOUNT {get;set;}
        public int? ZKEYASSETFACEIDENTIFIER {get;set;}
        public int? ZKEYASSETFACETHUMBNAILINDEX {get;set;}
        public int? ZSYNDICATE {get;set;}
        public int? Z_FOK_PARENTFOLDER {get;set;}
        /// <summary>
        /// Dates are raw double? values and are not converted to DateTime here; the caller decides
        /// the epoch and unit.
        /// </summary>
        public double? ZCREATIONDATE {get;set;}
        public double? ZENDDATE {get;set;}
        public double? ZSTARTDATE {get;set;}
        public double? ZTRASHEDDATE {get;set;}
        public double? ZCLOUDCREATIONDATE {get;set;}
        public double? ZCLOUDLASTCONTRIBUTIONDATE {get;set;}
        public double? ZCLOUDLASTINTERESTINGCHANGEDATE {get;set;}
        public double? ZCLOUDSUBSCRIPTIONDATE {get;set;}
        public string ZCLOUDGUID {get;set;}
        public string ZIMPORTSESSIONID {get;set;}
        public string ZIMPORTEDBYBUNDLEIDENTIFIER {get;set;}
        public string ZTITLE {get;set;}
        public string ZUUID {get;set;}
        public string ZCLOUDOWNERFIRSTNAME {get;set;}
        public string ZCLOUDOWNERFULLNAME {get;set;}
        public string ZCLOUDOWNERHASHEDPERSONID {get;set;}
        public string ZCLOUDOWNERLASTNAME {get;set;}
        public string ZCLOUDPERSONID {get;set;}
        public string ZPUBLICURL {get;set;}
        public string ZPROJECTDOCUMENTTYPE {get;set;}
        public string ZPROJECTEXTENSIONIDENTIFIER {get;set;}
        public string ZPROJECTRENDERUUID {get;set;}
        public string ZCUSTOMQUERYTYPE {get;set;}
        /// <summary>
        /// This class never decodes the four byte arrays below; it only carries them.
        /// </summary>
        public byte [] ZCLOUDMETADATA {get;set;}
        public byte [] ZUSERQUERYDATA {get;set;}
        public byte [] ZPROJECTDATA {get;set;}
        public byte [] ZCUSTOMQUERYPARAMETERS {get;set;}

    }
}
