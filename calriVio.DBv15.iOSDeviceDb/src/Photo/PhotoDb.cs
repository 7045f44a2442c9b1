/*
 * Reads the photo library database at a given path and returns its rows as model lists. Each
 * getter builds a SqlSugar query on one entity table through the inherited Db client, loads every
 * row with ToList, and passes the entity list to DbContext.iOSEntityToModel to get the matching
 * model list type. The picture, extra-attribute and album queries name their columns in a raw
 * string and cast date columns to DOUBLE, while the two link tables are read with all their
 * columns. The upkeep members are explicit IDBBase implementations that only forward to the
 * DbContext base class.
 */
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.PhotoModel;
using calriVio.DBv15.Entity.PhotoEntity;
using System.Collections.Generic;

namespace calriVio.DBv15.iOSDeviceDb.Photo
{
    /// <summary>
    /// photos.sqlite数据库操作类
    /// </summary>
    public class PhotoDb : DbContext, IPhoto, IDBBase
    {
        /// <summary>
        /// Passes dbPath and a fixed true flag to the DbContext constructor and does no other
        /// setup, so every getter relies on whatever the base constructor prepares for Db.
        /// </summary>
        public PhotoDb(string dbPath) : base(dbPath, true) { }

        /// <summary>
        /// 获取照片附属属性表数据
        /// </summary>
        /// <returns></returns>
        public List<ZADDITIONALASSETATTRIBUTESModel> GetZASSETATTRIBUTES()
        {
            // Has no filter, so every attribute row is loaded into memory at once, and an empty
            // table yields an empty list. The column list is a raw SQL string that the compiler
            // cannot check, so a column renamed or dropped in the database makes the query fail at
            // run time. Date columns are wrapped in CAST(... AS DOUBLE) so SQLite returns them as
            // floating-point values.
            return DbContext.iOSEntityToModel<List<ZADDITIONALASSETATTRIBUTESModel>>(this.Db.Queryable<ZADDITIONALASSETATTRIBUTES>()
                .Select(@"Z_PK,
	Z_ENT,
	Z_OPT,
	ZALLOWEDFORANALYSIS,
	ZCAMERACAPTUREDEVICE,
	ZCLOUDAVALANCHEPICKTYPE,
	ZCLOUDKINDSUBTYPE,
	ZCLOUDRECOVERYSTATE,
	ZCLOUDSTATERECOVERYATTEMPTSCOUNT,
	ZDATECREATEDSOURCE,
	ZDEFERREDPROCESSINGCANDIDATEOPTIONS,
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
	ZSCENEANALYSISISFROMPREVIEW,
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
	ZASSETDESCRIPTION,
	ZEDITEDIPTCATTRIBUTES,
	ZMEDIAMETADATA,
	ZSCENEPRINT,
	ZUNMANAGEDADJUSTMENT,
	CAST(ZALTERNATEIMPORTIMAGEDATE AS DOUBLE) AS ZALTERNATEIMPORTIMAGEDATE,
	ZGPSHORIZONTALACCURACY,
	CAST(ZLASTUPLOADATTEMPTDATE AS DOUBLE) AS ZLASTUPLOADATTEMPTDATE,
	CAST(ZSCENEANALYSISTIMESTAMP AS DOUBLE) AS ZSCENEANALYSISTIMESTAMP,
	ZACCESSIBILITYDESCRIPTION,
	ZADJUSTEDFINGERPRINT,
	ZDEFERREDPHOTOIDENTIFIER,
	ZEDITORBUNDLEID,
	ZEXIFTIMESTAMPSTRING,
	ZIMPORTSESSIONID,
	ZIMPORTEDBYBUNDLEIDENTIFIER,
	ZIMPORTEDBYDISPLAYNAME,
	ZMASTERFINGERPRINT,
	ZMEDIAMETADATATYPE,
	ZMONTAGE,
	ZORIGINALASSETSUUID,
	ZORIGINALFILENAME,
	ZORIGINATINGASSETIDENTIFIER,
	ZPHOTOSTREAMTAGID,
	ZPUBLICGLOBALUUID,
	ZSHAREORIGINATOR,
	ZSNOWDAYSNOWPLOWIDENTIFIER,
	ZSOURCEASSETFORDUPLICATIONIDENTIFIER,
	ZSOURCEASSETFORDUPLICATIONSCOPEIDENTIFIER,
	ZSPATIALOVERCAPTUREGROUPIDENTIFIER,
	ZSYNDICATIONIDENTIFIER,
	ZTIMEZONENAME,
	ZTITLE,
	ZDISTANCEIDENTITY,
	ZFACEREGIONS,
	ZOBJECTSALIENCYRECTSDATA,
	ZORIGINALHASH,
	ZPLACEANNOTATIONDATA,
	ZREVERSELOCATIONDATA,
	ZSHIFTEDLOCATIONDATA").ToList());
        }

        /// <summary>
        /// 获取照片数据表数据
        /// </summary>
        /// <returns></returns>
        public List<ZASSETModel> GetZASSETS()
        {
            // Follows the same pattern as the attribute query, over the picture table. The column
            // string goes to Select unchanged, and date and timestamp columns such as ZDATECREATED
            // and ZMODIFICATIONDATE are cast to DOUBLE. Other numeric fields, such as ZLATITUDE,
            // ZLONGITUDE and the score columns, are read as stored. The whole table is read, so
            // the size of the result grows with the number of pictures in the library.
            return DbContext.iOSEntityToModel<List<ZASSETModel>>(this.Db.Queryable<ZASSET>()
                .Select(@"Z_PK,
	Z_ENT,
	Z_OPT,
	ZAVALANCHEPICKTYPE,
	ZBUNDLESCOPE,
	ZCAMERAPROCESSINGADJUSTMENTSTATE,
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
	ZDEFERREDPROCESSINGNEEDED,
	ZDEPTHTYPE,
	ZDERIVEDCAMERACAPTUREDEVICE,
	ZFACEAREAPOINTS,
	ZFAVORITE,
	ZHASADJUSTMENTS,
	ZHDRTYPE,
	ZHEIGHT,
	ZHIDDEN,
	ZHIGHFRAMERATESTATE,
	ZISMAGICCARPET,
	ZKIND,
	ZKINDSUBTYPE,
	ZORIENTATION,
	ZPACKEDACCEPTABLECROPRECT,
	ZPACKEDBADGEATTRIBUTES,
	ZPACKEDPREFERREDCROPRECT,
	ZPLAYBACKSTYLE,
	ZPLAYBACKVARIATION,
	ZSAVEDASSETTYPE,
	ZSYNDICATIONSTATE,
	ZTHUMBNAILINDEX,
	ZTRASHEDSTATE,
	ZVIDEOCPDURATIONVALUE,
	ZVIDEOCPVISIBILITYSTATE,
	ZVIDEODEFERREDPROCESSINGNEEDED,
	ZVIDEOKEYFRAMETIMESCALE,
	ZVIDEOKEYFRAMEVALUE,
	ZVISIBILITYSTATE,
	ZWIDTH,
	ZADDITIONALATTRIBUTES,
	ZCLOUDFEEDASSETSENTRY,
	ZCOMPUTEDATTRIBUTES,
	ZCONVERSATION,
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
	ZLIBRARYSCOPE,
	ZLIBRARYSCOPEORIGINATOR,
	ZMASTER,
	ZMEDIAANALYSISATTRIBUTES,
	ZMOMENT,
	ZMOMENTSHARE,
	ZMONTHHIGHLIGHTBEINGFIRSTASSET,
	ZMONTHHIGHLIGHTBEINGKEYASSET,
	ZYEARHIGHLIGHTBEINGKEYASSET,
	Z_FOK_CLOUDFEEDASSETSENTRY,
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
	ZMEDIAGROUPUUID,
	ZORIGINALCOLORSPACE,
	ZUNIFORMTYPEIDENTIFIER,
	ZUUID,
	ZIMAGEREQUESTHINTS,
	ZLOCATIONDATA").ToList());
        }

        /// <summary>
        /// 获取相册数据
        /// </summary>
        /// <returns></returns>
        public List<ZGENERICALBUMModel> GetZGENERICALBUMS()
        {
            // Reads every album row with its own explicit column list. The creation, start, end,
            // trashed and cloud date columns are cast to DOUBLE in the same way as in the picture
            // query, and the other columns are read as stored.
            return DbContext.iOSEntityToModel<List<ZGENERICALBUMModel>>(this.Db.Queryable<ZGENERICALBUM>().Select(@"Z_PK,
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
	ZISPROTOTYPE,
	ZKIND,
	ZPENDINGITEMSCOUNT,
	ZPENDINGITEMSTYPE,
	ZSYNCEVENTORDERKEY,
	ZTRASHEDSTATE,
	ZCUSTOMKEYASSET,
	ZKEYASSET,
	ZPARENTFOLDER,
	ZSECONDARYKEYASSET,
	ZTERTIARYKEYASSET,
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
	ZSYNDICATE,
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
	ZIMPORTEDBYBUNDLEIDENTIFIER,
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
	ZCUSTOMQUERYPARAMETERS").ToList());
        }

        /// <summary>
        /// Reads the Z_26ALBUMLISTS entity with no Select, so all of its mapped columns are loaded,
        /// and converts the rows to Z_ALBUMLISTSModel. The method name and the entity name differ,
        /// so searching for one will not find the other.
        /// </summary>
        public List<Z_ALBUMLISTSModel> GetZ_ALBUMLISTS()
        {
            return DbContext.iOSEntityToModel<List<Z_ALBUMLISTSModel>>(this.Db.Queryable<Z_26ALBUMLISTS>().ToList());
        }

        /// <summary>
        /// Reads every row of the Z_27ASSETS entity without a column list and converts the rows to
        /// Z_ASSETSModel. Unlike GetZASSETS, no columns are cast here, so any date values arrive as
        /// the mapping reads them.
        /// </summary>
        public List<Z_ASSETSModel> GetZ_Assets()
        {
            return DbContext.iOSEntityToModel<List<Z_ASSETSModel>>(this.Db.Queryable<Z_27ASSETS>().ToList());
        }

        #region 基础方法
        /// <summary>
        /// This is an explicit implementation, so it can be called only through an IDBBase
        /// reference, not through a PhotoDb variable. It and the members below add no logic and
        /// forward straight to the DbContext method of the same name.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            base.CheckPoint();
        }

        /// <summary>
        /// Forwards to the base class, and which tables are emptied is decided there, not in this
        /// class.
        /// </summary>
        void IDBBase.ClearTable()
        {
            base.ClearTable();
        }

        /// <summary>
        /// CreateTrigger and ClearTrigger only forward to the base class, so trigger names and
        /// bodies come from DbContext, and this class adds no checks before or after the call.
        /// </summary>
        void IDBBase.CreateTrigger()
        {
            base.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            base.ClearTrigger();
        }

        /// <summary>
        /// BeginTran, CommitTran and RollBackTrans only forward to the base class, so any
        /// transaction state is held there. A transaction opened through IDBBase is ended through
        /// the same interface with CommitTran or RollBackTrans.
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
        #endregion
    }
}
