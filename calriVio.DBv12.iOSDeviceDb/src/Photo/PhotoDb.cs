/*
 * Reads a copied photo library SQLite database and hands its rows back as model lists, and
 * forwards upkeep and transaction calls to the shared database layer. Every read goes through the
 * same Db connection, which the base DbContext opens for the path given to the constructor. Each
 * getter builds a SqlSugar query on one entity type, runs it with ToList, and passes the whole
 * list to iOSEntityToModel, which turns it into the matching model list. The maintenance and
 * transaction methods add no logic of their own; each one calls the base class method with the
 * same name.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.ContactModel;
using calriVio.DB.iOSModel.PhotoModel;
using calriVio.DBv12.Entity.ContactEntity;
using calriVio.DBv12.Entity.PhotoEntity;
using calriVio.Db.iOSDeviceDbService;
using SqlSugar.SqliteEx;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;

namespace calriVio.DBv12.iOSDeviceDb.Photo
{
    /// <summary>
    /// Serves both IPhoto and IDBBase. The IDBBase members are implemented explicitly, so callers
    /// can only reach these wrappers through an IDBBase reference, not through a PhotoDb variable.
    /// </summary>
    public class PhotoDb : DbContext, IPhoto, IDBBase
    {
        /// <summary>
        /// All queries in this class run against the database at dbPath, as opened by the base
        /// constructor; the second argument is passed through unchanged.
        /// </summary>
        public PhotoDb(string dbPath) : base(dbPath, true) { }

        /// <summary>
        /// Queries the ZADDITIONALASSETATTRIBUTES entity with a hand-written column list rather
        /// than the entity's full mapping. Each date column is wrapped in CAST(... AS DOUBLE) so
        /// SQLite returns it as a REAL whatever storage class the row holds. The AS alias keeps the
        /// original column name, so mapping by name still finds the field. For example,
        /// ZLASTUPLOADATTEMPTDATE comes back as a double named ZLASTUPLOADATTEMPTDATE.
        /// </summary>
        public List<ZADDITIONALASSETATTRIBUTESModel> GetZASSETATTRIBUTES()
        {
            // The \r\n and padding inside the select string are only whitespace to SQL. Any column
            // added to the model has to be added to this string, or it will not be read. An empty
            // table gives an empty list before the conversion.
            return iOSEntityToModel<List<ZADDITIONALASSETATTRIBUTESModel>>(Db
                .Queryable<ZADDITIONALASSETATTRIBUTES>()
                .Select("Z_PK,\r\n            Z_ENT,\r\n            Z_OPT,\r\n            ZALLOWEDFORANALYSIS,\r\n            ZCAMERACAPTUREDEVICE,\r\n            ZCLOUDAVALANCHEPICKTYPE,\r\n            ZCLOUDGROUPINGSTATE,\r\n            ZCLOUDKINDSUBTYPE,\r\n            ZCLOUDRECOVERYSTATE,\r\n            ZCLOUDSTATERECOVERYATTEMPTSCOUNT,\r\n            ZDESTINATIONASSETCOPYSTATE,\r\n            ZEMBEDDEDTHUMBNAILHEIGHT,\r\n            ZEMBEDDEDTHUMBNAILLENGTH,\r\n            ZEMBEDDEDTHUMBNAILOFFSET,\r\n            ZEMBEDDEDTHUMBNAILWIDTH,\r\n            ZIMPORTEDBY,\r\n            ZLOCATIONHASH,\r\n            ZORIGINALFILESIZE,\r\n            ZORIGINALHEIGHT,\r\n            ZORIGINALORIENTATION,\r\n            ZORIGINALRESOURCECHOICE,\r\n            ZORIGINALWIDTH,\r\n            ZPENDINGPLAYCOUNT,\r\n            ZPENDINGSHARECOUNT,\r\n            ZPENDINGVIEWCOUNT,\r\n            ZPLAYCOUNT,\r\n            ZPTPTRASHEDSTATE,\r\n            ZREVERSELOCATIONDATAISVALID,\r\n            ZSCENEANALYSISVERSION,\r\n            ZSHARECOUNT,\r\n            ZSHARETYPE,\r\n            ZSHIFTEDLOCATIONISVALID,\r\n            ZTIMEZONEOFFSET,\r\n            ZUPLOADATTEMPTS,\r\n            ZVARIATIONSUGGESTIONSTATES,\r\n            ZVIDEOCPDISPLAYTIMESCALE,\r\n            ZVIDEOCPDISPLAYVALUE,\r\n            ZVIDEOCPDURATIONTIMESCALE,\r\n            ZVIEWCOUNT,\r\n            ZASSET,\r\n            Z30_ASSET,\r\n            ZASSETDESCRIPTION,\r\n            ZSCENEPRINT,\r\n            ZUNMANAGEDADJUSTMENT,\r\n            CAST(ZALTERNATEIMPORTIMAGEDATE AS DOUBLE) AS ZALTERNATEIMPORTIMAGEDATE,\r\n            CAST(ZLASTUPLOADATTEMPTDATE AS DOUBLE) AS ZLASTUPLOADATTEMPTDATE,\r\n            CAST(ZSCENEANALYSISTIMESTAMP AS DOUBLE) AS ZSCENEANALYSISTIMESTAMP,\r\n            ZADJUSTEDFINGERPRINT,\r\n            ZCREATORBUNDLEID,\r\n            ZEDITORBUNDLEID,\r\n            ZEXIFTIMESTAMPSTRING,\r\n            ZEXTERNALUSAGEINTENT,\r\n            ZIMPORTSESSIONID,\r\n            ZMASTERFINGERPRINT,\r\n            ZMONTAGE,\r\n            ZORIGINALASSETSUUID,\r\n            ZORIGINALFILENAME,\r\n            ZORIGINATINGASSETIDENTIFIER,\r\n            ZPUBLICGLOBALUUID,\r\n            ZSHAREORIGINATOR,\r\n            ZTIMEZONENAME,\r\n            ZTITLE,\r\n            ZDISTANCEIDENTITY,\r\n            ZFACEREGIONS,\r\n            ZORIGINALHASH,\r\n            ZPLACEANNOTATIONDATA,\r\n            ZREVERSELOCATIONDATA,\r\n            ZSHIFTEDLOCATIONDATA,\r\n            ZCUSTOMCOLLECTIONNAME,\r\n            ZCUSTOMCOLLECTIONUUID,\r\n            ZCUSTOMMOMENTNAME,\r\n            ZCUSTOMMOMENTUUID"
                ).ToList());
        }

        /// <summary>
        /// Reads rows from the ZGENERICASSET entity, not a table named ZASSET, and returns them as
        /// ZASSETModel. The select list follows the same pattern as the attributes query: plain
        /// columns pass straight through, and timestamp columns such as ZADDEDDATE and ZDATECREATED
        /// are cast to DOUBLE under their own names.
        /// </summary>
        public List<ZASSETModel> GetZASSETS()
        {
            // Numeric columns such as ZLATITUDE, ZDURATION and ZCURATIONSCORE are selected without
            // a cast, so they keep whatever type SQLite stores.
            return iOSEntityToModel<List<ZASSETModel>>(Db
                .Queryable<ZGENERICASSET>()
                .Select("Z_PK,\r\n            Z_ENT,\r\n            Z_OPT,\r\n            ZAVALANCHEPICKTYPE,\r\n            ZCLOUDDELETESTATE,\r\n            ZCLOUDDOWNLOADREQUESTS,\r\n            ZCLOUDHASCOMMENTSBYME,\r\n            ZCLOUDHASCOMMENTSCONVERSATION,\r\n            ZCLOUDHASUNSEENCOMMENTS,\r\n            ZCLOUDISDELETABLE,\r\n            ZCLOUDISMYASSET,\r\n            ZCLOUDLOCALSTATE,\r\n            ZCLOUDPLACEHOLDERKIND,\r\n            ZCOMPLETE,\r\n            ZCUSTOMRENDEREDVALUE,       \r\n            ZDEPTHSTATES,\r\n            ZFACEAREAPOINTS,\r\n            ZFAVORITE,\r\n            ZGROUPINGSTATE,\r\n            ZHASADJUSTMENTS,\r\n            ZHEIGHT,\r\n            ZHIDDEN,\r\n            ZKIND,\r\n            ZKINDSUBTYPE,\r\n            ZLOCALRESOURCESSTATE,\r\n            ZORIENTATION,\r\n            ZPACKEDACCEPTABLECROPRECT,       \r\n            ZPACKEDPREFERREDCROPRECT,\r\n            ZPLAYBACKSTYLE,\r\n            ZPLAYBACKVARIATION,\r\n            ZSAVEDASSETTYPE,\r\n            ZTHUMBNAILINDEX,\r\n            ZTRASHEDSTATE,\r\n            ZVIDEOCPDURATIONVALUE,\r\n            ZVIDEOCPVISIBILITYSTATE,\r\n            ZVISIBILITYSTATE,\r\n            ZWIDTH,\r\n            ZADDITIONALATTRIBUTES,\r\n            ZCLOUDFEEDASSETSENTRY,\r\n            ZCOMPUTEDATTRIBUTES,\r\n            ZHIGHLIGHTBEINGASSETS,\r\n            ZHIGHLIGHTBEINGEXTENDEDASSETS,\r\n            ZHIGHLIGHTBEINGOVERVIEWASSETS,\r\n            ZHIGHLIGHTBEINGKEYASSET,\r\n            ZHIGHLIGHTBEINGSUMMARYASSETS,\r\n            ZIMPORTSESSION,\r\n            ZMASTER,\r\n            ZMEDIAANALYSISATTRIBUTES,\r\n            ZMOMENT,\r\n            ZMOMENTSHARE,\r\n            ZSEARCHDATA,\r\n            ZSOURCEASSETFORDUPLICATION,\r\n            Z30_SOURCEASSETFORDUPLICATION,\r\n            Z_FOK_CLOUDFEEDASSETSENTRY,\r\n            Z_FOK_IMPORTSESSION ,\r\n            Z_FOK_MOMENT,\r\n            CAST(ZADDEDDATE AS DOUBLE) AS ZADDEDDATE,\r\n            CAST(ZADJUSTMENTTIMESTAMP AS DOUBLE) AS ZADJUSTMENTTIMESTAMP,\r\n            CAST(ZCLOUDBATCHPUBLISHDATE AS DOUBLE) AS ZCLOUDBATCHPUBLISHDATE,\r\n            CAST(ZCLOUDLASTVIEWEDCOMMENTDATE AS DOUBLE) AS ZCLOUDLASTVIEWEDCOMMENTDATE,\r\n            CAST(ZCLOUDSERVERPUBLISHDATE AS DOUBLE) AS ZCLOUDSERVERPUBLISHDATE,\r\n            ZCURATIONSCORE,\r\n            CAST(ZDATECREATED AS DOUBLE) AS ZDATECREATED,\r\n            ZDURATION,\r\n            CAST(ZFACEADJUSTMENTVERSION AS DOUBLE) AS ZFACEADJUSTMENTVERSION,\r\n            ZHDRGAIN,\r\n            ZHIGHLIGHTCURATIONSCORE,\r\n            CAST(ZLASTSHAREDDATE AS DOUBLE) AS ZLASTSHAREDDATE,\r\n            ZLATITUDE,\r\n            ZLONGITUDE,\r\n            CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,\r\n            ZOVERALLAESTHETICSCORE,\r\n            ZPROMOTIONSCORE,\r\n            ZSORTTOKEN,\r\n            CAST(ZTRASHEDDATE AS DOUBLE) AS ZTRASHEDDATE,\r\n            ZAVALANCHEUUID,\r\n            ZCLOUDASSETGUID,\r\n            ZCLOUDBATCHID,\r\n            ZCLOUDCOLLECTIONGUID,\r\n            ZCLOUDOWNERHASHEDPERSONID,\r\n            ZDIRECTORY,\r\n            ZFILENAME,\r\n            ZGROUPINGUUID,\r\n            ZMEDIAGROUPUUID,\r\n            ZORIGINALCOLORSPACE,\r\n            ZUNIFORMTYPEIDENTIFIER,\r\n            ZUUID,\r\n            ZIMAGEREQUESTHINTS,\r\n            ZLOCATIONDATA"
                ).ToList());
        }

        /// <summary>
        /// Reads every album row from the ZGENERICALBUM entity. It selects the four key-asset
        /// references together with their Z30_ partner columns, and casts the start, end, trashed
        /// and cloud dates to DOUBLE with the same aliasing as the other queries.
        /// </summary>
        public List<ZGENERICALBUMModel> GetZGENERICALBUMS()
        {
            // Some lines in this select string are indented with tab characters instead of spaces.
            // SQL treats both as whitespace, so this makes no difference to the query.
            return iOSEntityToModel<List<ZGENERICALBUMModel>>(Db
               .Queryable<ZGENERICALBUM>()
                .Select("Z_PK,\r\n          Z_ENT,\r\n          Z_OPT,\r\n          ZCACHEDCOUNT,\r\n          ZCACHEDPHOTOSCOUNT,\r\n          ZCACHEDVIDEOSCOUNT,\r\n          ZCLOUDDELETESTATE,\r\n          ZCLOUDLOCALSTATE,\r\n          ZCUSTOMSORTASCENDING,\r\n          ZCUSTOMSORTKEY,\r\n          ZISPINNED,          \r\n          ZKIND,\r\n          ZPENDINGITEMSCOUNT,\r\n          ZPENDINGITEMSTYPE,\r\n          ZSYNCEVENTORDERKEY,\r\n          ZTRASHEDSTATE,\r\n          ZCUSTOMKEYASSET,\r\n\t\t  Z30_CUSTOMKEYASSET,\r\n          ZKEYASSET,\r\n\t\t  Z30_KEYASSET,\r\n          ZPARENTFOLDER,\r\n          ZSECONDARYKEYASSET,\r\n\t\t  Z30_SECONDARYKEYASSET,\r\n          ZTERTIARYKEYASSET,\r\n\t\t  Z30_TERTIARYKEYASSET,\r\n          ZCLOUDALBUMSUBTYPE,\r\n          ZCLOUDMULTIPLECONTRIBUTORSENABLED,\r\n          ZCLOUDMULTIPLECONTRIBUTORSENABLEDLOCAL,\r\n          ZCLOUDNOTIFICATIONSENABLED,\r\n          ZCLOUDOWNEREMAILKEY,\r\n          ZCLOUDOWNERISWHITELISTED,\r\n          ZCLOUDPUBLICURLENABLED,\r\n          ZCLOUDPUBLICURLENABLEDLOCAL,\r\n          ZCLOUDRELATIONSHIPSTATE,\r\n          ZCLOUDRELATIONSHIPSTATELOCAL,\r\n          ZHASUNSEENCONTENT,\r\n          ZISOWNED,\r\n          ZUNSEENASSETSCOUNT,\r\n          ZKEYASSETFACEIDENTIFIER,\r\n          ZKEYASSETFACETHUMBNAILINDEX,\r\n          Z_FOK_PARENTFOLDER,\r\n          CAST(ZENDDATE AS DOUBLE) AS ZENDDATE,\r\n          CAST(ZSTARTDATE AS DOUBLE) AS ZSTARTDATE,\r\n          CAST(ZTRASHEDDATE AS DOUBLE) AS ZTRASHEDDATE,\r\n          CAST(ZCLOUDCREATIONDATE AS DOUBLE) AS ZCLOUDCREATIONDATE,\r\n          CAST(ZCLOUDLASTCONTRIBUTIONDATE AS DOUBLE) AS ZCLOUDLASTCONTRIBUTIONDATE,\r\n          CAST(ZCLOUDLASTINTERESTINGCHANGEDATE AS DOUBLE) AS ZCLOUDLASTINTERESTINGCHANGEDATE,\r\n          CAST(ZCLOUDSUBSCRIPTIONDATE AS DOUBLE) AS ZCLOUDSUBSCRIPTIONDATE,\r\n          ZCLOUDGUID,\r\n          ZIMPORTSESSIONID,\r\n          ZTITLE,\r\n          ZUUID,\r\n          ZCLOUDOWNERFIRSTNAME,\r\n          ZCLOUDOWNERFULLNAME,\r\n          ZCLOUDOWNERHASHEDPERSONID,\r\n          ZCLOUDOWNERLASTNAME,\r\n          ZCLOUDPERSONID,\r\n          ZPUBLICURL,\r\n          ZCUSTOMQUERYTYPE,\r\n          ZCLOUDMETADATA,\r\n          ZCUSTOMQUERYPARAMETERS"
                ).ToList());
        }

        /// <summary>
        /// Unlike the queries above, this one has no Select. Every column comes from the
        /// Z_22ALBUMLISTS entity mapping, and no CASTs are applied, so the mapping alone decides
        /// the column types.
        /// </summary>
        public List<Z_ALBUMLISTSModel> GetZ_ALBUMLISTS()
        {
            // Reads the whole table in one call and converts the entity list straight into
            // Z_ALBUMLISTSModel items.
            return iOSEntityToModel<List<Z_ALBUMLISTSModel>>(
                Db.Queryable<Z_22ALBUMLISTS>().ToList());
        }

        /// <summary>
        /// Returns every row of the Z_23ASSETS entity as Z_ASSETSModel, using the entity's own
        /// column mapping with no Select.
        /// </summary>
        public List<Z_ASSETSModel> GetZ_Assets()
        {
            var s = iOSEntityToModel<Z_ASSETSModel>(Db.Queryable<Z_23ASSETS>().First());
            // The returned list comes only from this full-table query, built by the same ToList
            // and conversion path as the album lists.
            return iOSEntityToModel<List<Z_ASSETSModel>>(Db
                .Queryable<Z_23ASSETS>()
                .ToList());
        }

        /// <summary>
        /// This and the lines below meet IDBBase by calling the DbContext method of the same name
        /// through base. The shared connection therefore does its own checkpoint, clearing and
        /// trigger work, and this class adds nothing.
        /// </summary>
        void IDBBase.CheckPoint() { base.CheckPoint(); }
        void IDBBase.ClearTable() { base.ClearTable(); }
        /// <summary>
        /// Trigger creation and trigger clearing are separate calls. This class does not require
        /// any order between them; any order is up to the base implementation.
        /// </summary>
        void IDBBase.CreateTrigger() { base.CreateTrigger(); }
        void IDBBase.ClearTrigger() { base.ClearTrigger(); }
        /// <summary>
        /// The transaction calls act on the same Db connection that the getters above read through.
        /// Queries run between BeginTran and CommitTran or RollBackTrans therefore share that
        /// connection.
        /// </summary>
        void IDBBase.BeginTran() { base.BeginTran(); }
        void IDBBase.CommitTran() { base.CommitTran(); }
        /// <summary>
        /// The rollback is forwarded unchanged to the base method RollBackTrans, whose name differs
        /// in form from CommitTran.
        /// </summary>
        void IDBBase.RollBackTrans() { base.RollBackTrans(); }
    }
}
