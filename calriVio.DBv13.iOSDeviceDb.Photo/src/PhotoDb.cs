/*
 * Opens the database at a given path through the DbContext base and exposes five read methods.
 * Each runs one SqlSugar query on the base's Db client, materialises the rows with ToList, and
 * hands the entity list to iOSEntityToModel to get the matching model list. Three methods name
 * their columns in a raw SQL select string, while the two link-table methods read every mapped
 * column. The housekeeping members add nothing of their own and forward straight to the base
 * class, and PhotoDb declares no fields, so all shared state lives there. No read depends on
 * another, so they may be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DBv13.Entity.PhotoEntity;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.PhotoModel;
namespace calriVio.DBv13.iOSDeviceDb.Photo
{
    /// <summary>
    /// Implements IPhoto; the IDBBase members below are implemented explicitly, so they are reached
    /// only through a reference typed as the interface.
    /// </summary>
    public class PhotoDb : DbContext, IPhoto
    {
        /// <summary>
        /// The path is passed unchanged to the base constructor together with true, and the body
        /// adds nothing, so opening the file is entirely the base class's work.
        /// </summary>
        public PhotoDb(string dbPath)
            : base(dbPath, true)
        {

        }
        /// <summary>
        /// Reads the ZADDITIONALASSETATTRIBUTES table in full, one model per row, with no filter or
        /// ordering.
        /// </summary>
        public List<ZADDITIONALASSETATTRIBUTESModel> GetZASSETATTRIBUTES()
        {
            // The string becomes the SELECT column list, so only the named columns are read. The
            // date columns are wrapped in CAST(... AS DOUBLE) and aliased back to their own names,
            // so each arrives as a floating-point number under the name the entity expects.
            // Dropping an alias would rename that result column, so it would no longer line up
            // with its property.
            return iOSEntityToModel<List<ZADDITIONALASSETATTRIBUTESModel>>(
                Db.Queryable<ZADDITIONALASSETATTRIBUTES>().Select(@"Z_PK,
    Z_ENT,
    Z_OPT,
    ZALLOWEDFORANALYSIS,
    ZCAMERACAPTUREDEVICE,
    ZCLOUDAVALANCHEPICKTYPE,
    ZCLOUDGROUPINGSTATE,
    ZCLOUDKINDSUBTYPE,
    ZCLOUDRECOVERYSTATE,
    ZCLOUDSTATERECOVERYATTEMPTSCOUNT,
    ZDESTINATIONASSETCOPYSTATE,
    ZEMBEDDEDTHUMBNAILHEIGHT,
    ZEMBEDDEDTHUMBNAILLENGTH,
    ZEMBEDDEDTHUMBNAILOFFSET,
    ZEMBEDDEDTHUMBNAILWIDTH,
    ZIMPORTEDBY,
    ZINFERREDTIMEZONEOFFSET,
    ZLOCATIONHASH,
    ZORIGINALFILESIZE,
    ZORIGINALHEIGHT,
    ZORIGINALORIENTATION,
    ZORIGINALRESOURCECHOICE,
    ZORIGINALWIDTH,
    ZPENDINGPLAYCOUNT,
    ZPENDINGSHARECOUNT,
    ZPENDINGVIEWCOUNT,
    ZPLAYCOUNT,
    ZPTPTRASHEDSTATE,
    ZREVERSELOCATIONDATAISVALID,
    ZSCENEANALYSISVERSION,
    ZSHARECOUNT,
    ZSHARETYPE,
    ZSHIFTEDLOCATIONISVALID,
    ZTIMEZONEOFFSET,
    ZUPLOADATTEMPTS,
    ZVARIATIONSUGGESTIONSTATES,
    ZVIDEOCPDISPLAYTIMESCALE,
    ZVIDEOCPDISPLAYVALUE,
    ZVIDEOCPDURATIONTIMESCALE,
    ZVIEWCOUNT,
    ZASSET,
    Z34_ASSET,
    ZASSETDESCRIPTION,
    ZEDITEDIPTCATTRIBUTES,
    ZMEDIAMETADATA,
    ZSCENEPRINT,
    ZUNMANAGEDADJUSTMENT,
    CAST(ZALTERNATEIMPORTIMAGEDATE AS DOUBLE) AS ZALTERNATEIMPORTIMAGEDATE,
    CAST(ZLASTUPLOADATTEMPTDATE AS DOUBLE) AS ZLASTUPLOADATTEMPTDATE,
    CAST(ZSCENEANALYSISTIMESTAMP AS DOUBLE) AS ZSCENEANALYSISTIMESTAMP,
    ZADJUSTEDFINGERPRINT,
    ZCREATORBUNDLEID,
    ZEDITORBUNDLEID,
    ZEXIFTIMESTAMPSTRING,
    ZIMPORTSESSIONID,
    ZMASTERFINGERPRINT,
    ZMEDIAMETADATATYPE,
    ZMONTAGE,
    ZORIGINALASSETSUUID,
    ZORIGINALFILENAME,
    ZORIGINATINGASSETIDENTIFIER,
    ZPHOTOSTREAMTAGID,
    ZPUBLICGLOBALUUID,
    ZSHAREORIGINATOR,
    ZSNOWDAYIDENTIFIER,
    ZSNOWDAYSNOWPLOWIDENTIFIER,ZSNOWPLOWGROUPUUID,
    ZTIMEZONENAME,
    ZTITLE,
    ZDISTANCEIDENTITY,
    ZFACEREGIONS,
    ZORIGINALHASH,
    ZPLACEANNOTATIONDATA,
    ZREVERSELOCATIONDATA,
    ZSHIFTEDLOCATIONDATA").ToList()
                );
        }

        /// <summary>
        /// Reads every row of the asset table through the ZGENERICASSET entity, even though the
        /// method and model are named ZASSET; the entity type, not the method name, decides which
        /// table is queried.
        /// </summary>
        public List<ZASSETModel> GetZASSETS()
        {
            // Follows the same pattern as the attributes query: an explicit column list, with date
            // columns cast to DOUBLE and aliased to their own names. ZCURATIONSCORE, ZDURATION,
            // ZLATITUDE and the other scores sit among the casts but are read as stored. Several
            // lines carry two columns, so adding or removing a column needs care with the commas,
            // because a missing or doubled one makes the SQL fail only at run time.
            return iOSEntityToModel<List<ZASSETModel>>(
                Db.Queryable<ZGENERICASSET>().Select(@"Z_PK,
       Z_ENT,
       Z_OPT,
       ZAVALANCHEPICKTYPE,
       ZCLOUDDELETESTATE,
       ZCLOUDDOWNLOADREQUESTS,
       ZCLOUDHASCOMMENTSBYME,
       ZCLOUDHASCOMMENTSCONVERSATION,
       ZCLOUDHASUNSEENCOMMENTS,
       ZCLOUDISDELETABLE,
       ZCLOUDISMYASSET,
       ZCLOUDLOCALSTATE,
       ZCLOUDPLACEHOLDERKIND,
       ZCOMPLETE,
       ZCUSTOMRENDEREDVALUE,
       ZDEFERREDPROCESSINGNEEDED,
       ZDEPTHSTATES,
       ZFACEAREAPOINTS,
       ZFAVORITE,
       ZGROUPINGSTATE,
       ZHASADJUSTMENTS,
       ZHEIGHT,
       ZHIDDEN,
       ZKIND,
       ZKINDSUBTYPE,
       ZLOCALRESOURCESSTATE,
       ZORIENTATION,
       ZPACKEDACCEPTABLECROPRECT,
       ZPACKEDBADGEATTRIBUTES,
       ZPACKEDPREFERREDCROPRECT,
       ZPLAYBACKSTYLE,
       ZPLAYBACKVARIATION,
       ZSAVEDASSETTYPE,
       ZTHUMBNAILINDEX,
       ZSNOWPLOWSTATE ,    
       ZTRASHEDSTATE,
       ZVIDEOCPDURATIONVALUE,
       ZVIDEOCPVISIBILITYSTATE,
       ZVISIBILITYSTATE,
       ZWIDTH,
       ZADDITIONALATTRIBUTES,
       ZCLOUDFEEDASSETSENTRY,
       ZCOMPUTEDATTRIBUTES,
       ZDAYGROUPHIGHLIGHTBEINGASSETS,
       ZDAYGROUPHIGHLIGHTBEINGEXTENDEDASSETS,
       ZDAYGROUPHIGHLIGHTBEINGKEYASSET,
       ZDAYGROUPHIGHLIGHTBEINGSUMMARYASSETS,
       ZEXTENDEDATTRIBUTES,
       ZHIGHLIGHTBEINGASSETS,
       ZHIGHLIGHTBEINGEXTENDEDASSETS,
       ZHIGHLIGHTBEINGKEYASSET,
       ZHIGHLIGHTBEINGSUMMARYASSETS,
       ZIMPORTSESSION,
       ZMASTER,
       ZMEDIAANALYSISATTRIBUTES,
       ZMOMENT,
       ZMOMENTSHARE,
       ZMONTHHIGHLIGHTBEINGFIRSTASSET,
       ZMONTHHIGHLIGHTBEINGKEYASSET,
       ZSEARCHDATA,
       ZSOURCEASSETFORDUPLICATION,Z34_SOURCEASSETFORDUPLICATION,
       ZYEARHIGHLIGHTBEINGKEYASSET,
       Z_FOK_CLOUDFEEDASSETSENTRY,Z_FOK_IMPORTSESSION ,
       CAST(ZADDEDDATE AS DOUBLE) AS ZADDEDDATE,
       CAST(ZADJUSTMENTTIMESTAMP AS DOUBLE) AS ZADJUSTMENTTIMESTAMP,
       CAST(ZANALYSISSTATEMODIFICATIONDATE AS DOUBLE) AS ZANALYSISSTATEMODIFICATIONDATE,
       CAST(ZCLOUDBATCHPUBLISHDATE AS DOUBLE) AS ZCLOUDBATCHPUBLISHDATE,
       CAST(ZCLOUDLASTVIEWEDCOMMENTDATE AS DOUBLE) AS ZCLOUDLASTVIEWEDCOMMENTDATE,
       CAST(ZCLOUDSERVERPUBLISHDATE AS DOUBLE) AS ZCLOUDSERVERPUBLISHDATE,
       ZCURATIONSCORE,
       CAST(ZDATECREATED AS DOUBLE) AS ZDATECREATED,
       ZDURATION,
       CAST(ZFACEADJUSTMENTVERSION AS DOUBLE) AS ZFACEADJUSTMENTVERSION,
       ZHDRGAIN,
       ZHIGHLIGHTVISIBILITYSCORE,
       CAST(ZLASTSHAREDDATE AS DOUBLE) AS ZLASTSHAREDDATE,
       ZLATITUDE,
       ZLONGITUDE,
       CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,
       ZOVERALLAESTHETICSCORE,
       ZPROMOTIONSCORE,
       ZSORTTOKEN,
       CAST(ZTRASHEDDATE AS DOUBLE) AS ZTRASHEDDATE,
       ZAVALANCHEUUID,
       ZCLOUDASSETGUID,
       ZCLOUDBATCHID,
       ZCLOUDCOLLECTIONGUID,
       ZCLOUDOWNERHASHEDPERSONID,
       ZDIRECTORY,
       ZFILENAME,
       ZGROUPINGUUID,
       ZMEDIAGROUPUUID,
       ZORIGINALCOLORSPACE,
       ZUNIFORMTYPEIDENTIFIER,
       ZUUID,
       ZIMAGEREQUESTHINTS,
       ZLOCATIONDATA").ToList()
                );
        }

        /// <summary>
        /// Reads every album row whatever its ZKIND, since no filter is applied.
        /// </summary>
        public List<ZGENERICALBUMModel> GetZGENERICALBUMS()
        {
            // Each key-asset column is read together with its Z34_ companion column, and
            // Z_FOK_PARENTFOLDER is read alongside ZPARENTFOLDER. The eight date columns use the
            // same DOUBLE cast and alias as the other queries. Some lines are indented with tabs,
            // which SQL treats like spaces.
            return iOSEntityToModel<List<ZGENERICALBUMModel>>
                (Db.Queryable<ZGENERICALBUM>().Select(@"Z_PK,
          Z_ENT,
          Z_OPT,
          ZCACHEDCOUNT,
          ZCACHEDPHOTOSCOUNT,
          ZCACHEDVIDEOSCOUNT,
          ZCLOUDDELETESTATE,
          ZCLOUDLOCALSTATE,
          ZCUSTOMSORTASCENDING,
          ZCUSTOMSORTKEY,
          ZISPINNED,          
          ZKIND,
          ZPENDINGITEMSCOUNT,
          ZPENDINGITEMSTYPE,
          ZSYNCEVENTORDERKEY,
          ZTRASHEDSTATE,
          ZCUSTOMKEYASSET,
		  Z34_CUSTOMKEYASSET,
          ZKEYASSET,
		  Z34_KEYASSET,
          ZPARENTFOLDER,
          ZSECONDARYKEYASSET,
		  Z34_SECONDARYKEYASSET,
          ZTERTIARYKEYASSET,
		  Z34_TERTIARYKEYASSET,
          ZCLOUDALBUMSUBTYPE,
          ZCLOUDMULTIPLECONTRIBUTORSENABLED,
          ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL,
          ZCLOUDNOTIFICATIONSENABLED,
          ZCLOUDOWNEREMAILKEY,
          ZCLOUDOWNERISWHITELISTED,
          ZCLOUDPUBLICURLENABLED,
          ZCLOUDPUBLICURLENABLEDLOCAL,
          ZCLOUDRELATIONSHIPSTATE,
          ZCLOUDRELATIONSHIPSTATELOCAL,
          ZHASUNSEENCONTENT,
          ZISOWNED,
          ZUNSEENASSETSCOUNT,
          ZKEYASSETFACEIDENTIFIER,
          ZKEYASSETFACETHUMBNAILINDEX,
          Z_FOK_PARENTFOLDER,
          CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
          CAST(ZENDDATE AS DOUBLE) AS ZENDDATE,
          CAST(ZSTARTDATE AS DOUBLE) AS ZSTARTDATE,
          CAST(ZTRASHEDDATE AS DOUBLE) AS ZTRASHEDDATE,
          CAST(ZCLOUDCREATIONDATE AS DOUBLE) AS ZCLOUDCREATIONDATE,
          CAST(ZCLOUDLASTCONTRIBUTIONDATE AS DOUBLE) AS ZCLOUDLASTCONTRIBUTIONDATE,
          CAST(ZCLOUDLASTINTERESTINGCHANGEDATE AS DOUBLE) AS ZCLOUDLASTINTERESTINGCHANGEDATE,
          CAST(ZCLOUDSUBSCRIPTIONDATE AS DOUBLE) AS ZCLOUDSUBSCRIPTIONDATE,
          ZCLOUDGUID,
          ZIMPORTSESSIONID,
          ZTITLE,
          ZUUID,
          ZCLOUDOWNERFIRSTNAME,
          ZCLOUDOWNERFULLNAME,
          ZCLOUDOWNERHASHEDPERSONID,
          ZCLOUDOWNERLASTNAME,
          ZCLOUDPERSONID,
          ZPUBLICURL,
          ZPROJECTDOCUMENTTYPE,
          ZPROJECTEXTENSIONIDENTIFIER,
          ZPROJECTRENDERUUID,
          ZCUSTOMQUERYTYPE,
          ZCLOUDMETADATA,
          ZUSERQUERYDATA,
          ZPROJECTDATA,
          ZCUSTOMQUERYPARAMETERS").ToList()
                );
        }

        /// <summary>
        /// Reads the album-list link table through the Z_25ALBUMLISTS entity with no column list,
        /// so every column that entity maps is read.
        /// </summary>
        public List<Z_ALBUMLISTSModel> GetZ_ALBUMLISTS()
        {
            return iOSEntityToModel<List<Z_ALBUMLISTSModel>>
               (Db.Queryable<Z_25ALBUMLISTS>().ToList()
               );
        }

        /// <summary>
        /// Reads the album-to-asset link table through the Z_26ASSETS entity in the same way,
        /// producing one model per link row.
        /// </summary>
        public List<Z_ASSETSModel> GetZ_Assets()
        {
            return iOSEntityToModel<List<Z_ASSETSModel>>
              (Db.Queryable<Z_26ASSETS>().ToList()
              );
        }
        /// <summary>
        /// The seven IDBBase members each forward to the base method of the same name and add no
        /// checks. Their behaviour, including what happens when they are called out of order, is
        /// therefore defined by the base class alone.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            // Calling through base reaches the inherited method; calling through the interface
            // from here would land back in this method and recurse.
            base.CheckPoint();
        }

        void IDBBase.ClearTable()
        {
            base.ClearTable();
        }

        void IDBBase.CreateTrigger()
        {
            base.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            base.ClearTrigger();
        }

        /// <summary>
        /// BeginTran, CommitTran and RollBackTrans forward as a group, and nothing here records
        /// whether a transaction is open.
        /// </summary>
        void IDBBase.BeginTran()
        {
            base.BeginTran();
        }

        void IDBBase.CommitTran()
        {
            base.CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            base.RollBackTrans();
        }
    }
}
