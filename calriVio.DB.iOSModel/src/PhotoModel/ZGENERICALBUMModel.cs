/*
 * Holds one album row, with plain, cloud, folder and project columns all in a single class. Every
 * property except Z_PK is nullable, so columns a row does not fill stay null. Counts, flags and
 * links are nullable longs, dates are nullable doubles, and query, project and cloud data are raw
 * byte arrays. Nothing is converted or checked.
 */
using System;

namespace calriVio.DB.iOSModel.PhotoModel
{
    public class ZGENERICALBUMModel
    {
        public long Z_PK { get; set; }

        public long? Z_ENT { get; set; }

        public long? Z_OPT { get; set; }

        /// <summary>
        /// Counts are copied as stored. This class never recomputes them from any assets, so they
        /// reflect only what the row held.
        /// </summary>
        public long? ZCACHEDCOUNT { get; set; }

        public long? ZCACHEDPHOTOSCOUNT { get; set; }

        public long? ZCACHEDVIDEOSCOUNT { get; set; }

        public long? ZCLOUDDELETESTATE { get; set; }

        public long? ZCLOUDLOCALSTATE { get; set; }

        public long? ZCUSTOMSORTASCENDING { get; set; }

        public long? ZCUSTOMSORTKEY { get; set; }

        public long? ZISPINNED { get; set; }

        public long? ZISPROTOTYPE { get; set; }

        public long? ZKIND { get; set; }

        public long? ZPENDINGITEMSCOUNT { get; set; }

        public long? ZPENDINGITEMSTYPE { get; set; }

        public long? ZSYNCEVENTORDERKEY { get; set; }

        public long? ZTRASHEDSTATE { get; set; }
        
        /// <summary>
        /// Several key-asset links exist side by side: custom, primary, secondary and tertiary. The
        /// class does not choose between them, so callers must pick which one to show and handle
        /// each being null.
        /// </summary>
        public long? ZCUSTOMKEYASSET { get; set; }

        public long? ZKEYASSET { get; set; }

        /// <summary>
        /// ZPARENTFOLDER and Z_FOK_PARENTFOLDER are separate values, and nothing here derives one
        /// from the other.
        /// </summary>
        public long? ZPARENTFOLDER { get; set; }

        public long? ZSECONDARYKEYASSET { get; set; }

        public long? ZTERTIARYKEYASSET { get; set; }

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
        /// Dates are kept as raw doubles, not DateTime, so turning them into calendar dates is left
        /// to the caller.
        /// </summary>
        public Double? ZCREATIONDATE { get; set; }

        public Double? ZENDDATE { get; set; }

        public Double? ZSTARTDATE { get; set; }

        public Double? ZTRASHEDDATE { get; set; }

        public Double? ZCLOUDCREATIONDATE { get; set; }

        public Double? ZCLOUDLASTCONTRIBUTIONDATE { get; set; }

        public Double? ZCLOUDLASTINTERESTINGCHANGEDATE { get; set; }

        public Double? ZCLOUDSUBSCRIPTIONDATE { get; set; }

        public string ZCLOUDGUID { get; set; }

        public string ZIMPORTSESSIONID { get; set; } 

        public string ZTITLE { get; set; }

        public string ZUUID { get; set; }

        /// <summary>
        /// Owner names and IDs are plain strings with no formatting. The first, last and full name
        /// fields are independent, so the full name is not built from the other two here.
        /// </summary>
        public string ZCLOUDOWNERFIRSTNAME { get; set; }

        public string ZCLOUDOWNERFULLNAME { get; set; }

        public string ZCLOUDOWNERHASHEDPERSONID { get; set; }

        public string ZCLOUDOWNERLASTNAME { get; set; }

        public string ZCLOUDPERSONID { get; set; }

        public string ZPUBLICURL { get; set; }

        public string ZPROJECTDOCUMENTTYPE { get; set; }

        public string ZPROJECTEXTENSIONIDENTIFIER { get; set; }

        public string ZPROJECTRENDERUUID { get; set; }

        public string ZCUSTOMQUERYTYPE { get; set; }

        /// <summary>
        /// These blobs are kept as raw bytes, and none of them is decoded or parsed in this class.
        /// </summary>
        public byte[] ZCLOUDMETADATA { get; set; }

        public byte[] ZUSERQUERYDATA { get; set; }

        public byte[] ZPROJECTDATA { get; set; }

        public byte[] ZCUSTOMQUERYPARAMETERS { get; set; } 

    }
}
