/*
 * Reads the photo library database into shared models and has no write paths. Three queries pass
 * an explicit column list to Select, so only those columns are read and any entity property left
 * out of the list keeps its default. In those lists, each date, duration or sort-token column is
 * wrapped in CAST(... AS DOUBLE) and aliased back to its own name, so the result still maps by
 * name onto the entity and then onto the model through iOSEntityToModel. The remaining two methods
 * read whole tables. Each call is an independent query, so they can be made in any order.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.PhotoModel;
using calriVio.DBv7.Entity.PhotoEntity;
// iOS 7 keeps the ZGENERICASSET table of iOS 8.
using ZGENERICASSET = calriVio.DBv8.Entity.PhotoEntity.ZGENERICASSET;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.DBv7.iOSDeviceDb.Photo
{
    public class PhotoDb:DbContext,IPhoto
    {
        public PhotoDb(string dbPath)
            : base(dbPath, true)
        { }

        /// <summary>
        /// Reads rows of ZADDITIONALASSETATTRIBUTES, where ZDURATION is the only column that is
        /// cast, so a value stored as the integer 3 comes back as 3.0.
        /// </summary>
        public List<ZADDITIONALASSETATTRIBUTESModel> GetZASSETATTRIBUTES()
        {
            // The \r\n\t pieces are only whitespace inside the SQL text and do not change the
            // query.
            return iOSEntityToModel<List<ZADDITIONALASSETATTRIBUTESModel>>(Db.Queryable<ZADDITIONALASSETATTRIBUTES>()
                .Select("Z_PK,\r\n\t" +
                "Z_ENT,\r\n\t" +
                      "Z_OPT,\r\n\t" +
                      "ZEMBEDDEDTHUMBNAILHEIGHT,\r\n\t" +
                      "ZEMBEDDEDTHUMBNAILLENGTH,\r\n\t" +
                      "ZEMBEDDEDTHUMBNAILOFFSET,\r\n\t" +
                      "ZEMBEDDEDTHUMBNAILWIDTH,\r\n\t" +
                      "ZEXTERNALUSAGEINTENT,\r\n\t" +
                      "ZHIGHDYNAMICRANGETYPE,\r\n\t" +
                      "ZORIGINALFILESIZE,\r\n\t" +
                      "ZORIGINALHEIGHT,\r\n\t" +
                      "ZORIGINALORIENTATION,\r\n\t" +
                      "ZORIGINALWIDTH,\r\n\t" +
                      "ZREVERSELOCATIONDATAISVALID,\r\n\t" +
                      "ZASSET,\r\n\t" +
                      "Z17_ASSET,\r\n\t" +
                      "CAST(ZDURATION AS DOUBLE) AS " +
                      "ZDURATION,\r\n\t" +
                      "ZCREATORBUNDLEID,\r\n\t" +
                      "ZEDITORBUNDLEID,\r\n\t" +
                      "ZEXIFTIMESTAMPSTRING,\r\n\t" +
                      "ZORIGINALFILENAME,\r\n\t" +
                      "ZORIGINALPATH,\r\n\t" +
                      "ZPUBLICGLOBALUUID").ToList());
        }
        /// <summary>
        /// Reads the ZGENERICASSET table but returns ZASSETModel rows. Six columns, including
        /// ZDATECREATED and ZMODIFICATIONDATE, are cast to double. For example, a ZDATECREATED
        /// stored as the integer 500000000 is returned as 500000000.0, so the model sees one
        /// numeric type whether SQLite stored the value as an integer or a real.
        /// </summary>
        public List<ZASSETModel> GetZASSETS()
        {
            return iOSEntityToModel<List<ZASSETModel>>(Db.Queryable<ZGENERICASSET>().Select("Z_PK,\r\n        " +
        "Z_ENT,\r\n        " +
        "Z_OPT,\r\n        " +
        "ZAVALANCHEPICKTYPE,\r\n        " +
        "ZCLOUDDOWNLOADREQUESTS,\r\n        " +
        "ZCLOUDHASCOMMENTSBYME,\r\n        " +
        "ZCLOUDHASCOMMENTSCONVERSATION,\r\n        " +
        "ZCLOUDHASUNSEENCOMMENTS,\r\n        " +
        "ZCLOUDISDELETABLE,\r\n        " +
        "ZCLOUDISMYASSET,\r\n        " +
        "ZCLOUDPLACEHOLDERKIND,\r\n        " +
        "ZCOMPLETE,\r\n        " +
        "ZHEIGHT,\r\n        " +
        "ZKIND,\r\n        " +
        "ZKINDSUBTYPE,\r\n        " +
        "ZORIENTATION,\r\n        " +
        "ZSAVEDASSETTYPE,\r\n        " +
        "ZTHUMBNAILINDEX,\r\n        " +
        "ZVISIBILITYSTATE,\r\n        " +
        "ZWIDTH,\r\n        " +
        "ZADDITIONALATTRIBUTES,\r\n        " +
        "ZCLOUDFEEDASSETSENTRY,\r\n        " +
        "ZMOMENT,\r\n        " +
        "Z_FOK_MOMENT,\r\n        " +
        "Z_FOK_CLOUDFEEDASSETSENTRY,\r\n        " +
        "CAST(ZCLOUDBATCHPUBLISHDATE AS DOUBLE) AS " +
        "ZCLOUDBATCHPUBLISHDATE,\r\n        " +
        "CAST(ZCLOUDLASTVIEWEDCOMMENTDATE AS DOUBLE) AS " +
        "ZCLOUDLASTVIEWEDCOMMENTDATE,\r\n        " +
        "CAST(ZCLOUDSERVERPUBLISHDATE AS DOUBLE) AS " +
        "ZCLOUDSERVERPUBLISHDATE,\r\n        " +
        "CAST(ZDATECREATED AS DOUBLE) AS " +
        "ZDATECREATED,\r\n        " +
        "CAST(ZMODIFICATIONDATE AS DOUBLE) AS " +
        "ZMODIFICATIONDATE,\r\n        " +
        "CAST(ZSORTTOKEN AS DOUBLE) AS " +
        "ZSORTTOKEN,\r\n        " +
        "ZAVALANCHEUUID,\r\n        " +
        "ZCLOUDASSETGUID,\r\n        " +
        "ZCLOUDBATCHID,\r\n        " +
        "ZCLOUDCOLLECTIONGUID,\r\n        " +
        "ZCLOUDOWNERHASHEDPERSONID,\r\n        " +
        "ZDIRECTORY,\r\n        " +
        "ZFILENAME,\r\n        " +
        "ZUNIFORMTYPEIDENTIFIER").ToList());
        }
        /// <summary>
        /// Reads ZGENERICALBUM, casting four cloud date columns to double in the same way. The Z17_
        /// prefixed key-asset columns are read alongside ZKEYASSET, ZSECONDARYKEYASSET and
        /// ZTERTIARYKEYASSET as they stand.
        /// </summary>
        public List<ZGENERICALBUMModel> GetZGENERICALBUMS()
        {
            return iOSEntityToModel<List<ZGENERICALBUMModel>>(Db.Queryable<ZGENERICALBUM>().Select("Z_PK,\r\n\t" +
        "Z_ENT,\r\n\t" +
        "Z_OPT,\r\n\t" +
        "ZCACHEDCOUNT,\r\n\t" +
        "ZCACHEDPHOTOSCOUNT,\r\n\t" +
        "ZCACHEDVIDEOSCOUNT,\r\n\t" +
        "ZKIND,\r\n\t" +
        "ZPENDINGITEMSCOUNT,\r\n\t" +
        "ZPENDINGITEMSTYPE,\r\n\t" +
        "ZKEYASSET,\r\n\t" +
        "Z17_KEYASSET,\r\n\t" +
        "ZSECONDARYKEYASSET,\r\n\t" +
        "Z17_SECONDARYKEYASSET,\r\n\t" +
        "ZTERTIARYKEYASSET,\r\n\t" +
        "Z17_TERTIARYKEYASSET,\r\n\t" +
        "ZCLOUDMULTIPLECONTRIBUTORSENABLED,\r\n\t" +
        "ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL,\r\n\t" +
        "ZCLOUDNOTIFICATIONSENABLED,\r\n\t" +
        "ZCLOUDOWNEREMAILKEY,\r\n\t" +
        "ZCLOUDPUBLICURLENABLED,\r\n\t" +
        "ZCLOUDPUBLICURLENABLEDLOCAL,\r\n\t" +
        "ZCLOUDRELATIONSHIPSTATE,\r\n\t" +
        "ZCLOUDRELATIONSHIPSTATELOCAL,\r\n\t" +
        "ZHASUNSEENCONTENT,\r\n\t" +
        "ZISOWNED,\r\n\t" +
        "ZUNSEENASSETSCOUNT,\r\n\t" +
        "ZKEYASSETFACEIDENTIFIER,\r\n\t" +
        "ZKEYASSETFACETHUMBNAILINDEX,\r\n\t" +
        "ZWALLPAPERALBUMTYPE,\r\n\t" +
        "CAST(ZCLOUDCREATIONDATE AS DOUBLE) AS " +
        "ZCLOUDCREATIONDATE,\r\n\t" +
        "CAST(ZCLOUDLASTCONTRIBUTIONDATE AS DOUBLE) AS " +
        "ZCLOUDLASTCONTRIBUTIONDATE,\r\n\t" +
        "CAST(ZCLOUDLASTINTERESTINGCHANGEDATE AS DOUBLE) AS " +
        "ZCLOUDLASTINTERESTINGCHANGEDATE,\r\n\t" +
        "CAST(ZCLOUDSUBSCRIPTIONDATE AS DOUBLE) AS " +
        "ZCLOUDSUBSCRIPTIONDATE,\r\n\t" +
        "ZTITLE,\r\n\t" +
        "ZCLOUDGUID,\r\n\t" +
        "ZCLOUDOWNERFIRSTNAME,\r\n\t" +
        "ZCLOUDOWNERFULLNAME,\r\n\t" +
        "ZCLOUDOWNERHASHEDPERSONID,\r\n\t" +
        "ZCLOUDOWNERLASTNAME,\r\n\t" +
        "ZCLOUDPERSONID,\r\n\t" +
        "ZPUBLICURL").ToList());
        }
        /// <summary>
        /// Reads every column of Z_10ALBUMLISTS without a projection, so the mapping relies on the
        /// entity's own column types.
        /// </summary>
        public List<Z_ALBUMLISTSModel> GetZ_ALBUMLISTS()
        {
            return iOSEntityToModel<List<Z_ALBUMLISTSModel>>(Db.Queryable<Z_10ALBUMLISTS>().ToList());
        }
        /// <summary>
        /// Reads every column of Z_11ASSETS into Z_ASSETSModel rows in the same whole-table way.
        /// </summary>
        public List<Z_ASSETSModel> GetZ_Assets()
        {
            return iOSEntityToModel<List<Z_ASSETSModel>>(Db.Queryable<Z_11ASSETS>().ToList());
        }
    }
}
