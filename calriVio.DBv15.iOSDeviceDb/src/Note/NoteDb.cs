/*
 * Gives read and write access to a notes database in either the newer or the older table layout,
 * using the SqlSugar client that the DbContext base holds in Db. The _isNew flag is fixed in the
 * constructor and picks the layout. Methods for the newer layout return null or -1, or do nothing,
 * when it is false. The older layout's note reads return null when it is true. Rows come back as
 * entities and pass through iOSEntityToModel, while writes pass models through ModelToiOSEntity
 * first. Inserts let the database assign Z_PK, and the Z_PRIMARYKEY counters change only through
 * UpdateZ_PrimaryKey.
 */
using calriVio.Db.iOSDeviceDbService;
using System;
using System.Linq;
using calriVio.DBv15.Entity.NoteEntity.New;
using calriVio.DBv15.Entity.NoteEntity.Low;
// The iOS 15 notes store keeps the same ZICCLOUDSTATE table as iOS 12.
using ZICCLOUDSTATE = calriVio.DBv12.Entity.NoteEntity.New.ZICCLOUDSTATE;
using calriVio.DB.iOSModel.NoteModel;
using calriVio.DB.iOSModel.NoteLowModel;
using System.Collections.Generic;
using calriVio.DB.DataAccessBase.Database;

namespace calriVio.DBv15.iOSDeviceDb.Note
{
    /// <summary>
    /// The IDBBase members are implemented explicitly, so they can be called only through an
    /// IDBBase reference; each one just forwards to the DbContext base.
    /// </summary>
    public class NoteDb : DbContext, INote, IDBBase
    {
        /// <summary>
        /// Chosen once in the constructor and never changed afterwards; every layout-specific
        /// method branches on it.
        /// </summary>
        bool _isNew = true;

        /// <summary>
        /// A caller that leaves out isNew gets the newer layout; the second base argument is always
        /// true.
        /// </summary>
        public NoteDb(string dbPath, bool isNew = true) : base(dbPath, true)
        {
            _isNew = isNew;
        }

        /// <summary>
        /// 清理表数据，尽量保持主键
        /// </summary>
        public void ClearTable()
        {
            // Triggers are cleared in both layouts, but rows are deleted only in the newer one, so
            // for the older layout this call is all the method does.
            ClearTrigger();

            if (_isNew)
            {
                // None of the three Deleteable calls has a Where, so every row of these tables is
                // removed; Z_PRIMARYKEY is left alone, so its Z_MAX counters keep their values.
                Db.Deleteable<ZICCLOUDSYNCINGOBJECT>().ExecuteCommand();
                Db.Deleteable<ZICCLOUDSTATE>().ExecuteCommand();
                Db.Deleteable<ZICNOTEDATA>().ExecuteCommand();
            }
        }

        /// <summary>
        /// 获取Note对象
        /// </summary>
        public List<ZICCLOUDSYNCINGOBJECTModel> GetNoteObject()
        {
            // In the older layout there is no ZICCLOUDSYNCINGOBJECT read; callers get null rather
            // than an empty list.
            if (!_isNew)
                return null;

            // Only the columns named here are read, so a model property left out of this list
            // keeps its default; date columns are cast to DOUBLE so they arrive as plain numbers.
            return iOSEntityToModel<List<ZICCLOUDSYNCINGOBJECTModel>>(Db.Queryable<ZICCLOUDSYNCINGOBJECT>().Select($@"Z_PK,
	Z_ENT,
	Z_OPT,
	ZCRYPTOITERATIONCOUNT,
	ZISPASSWORDPROTECTED,
	ZMARKEDFORDELETION,
	ZMINIMUMSUPPORTEDNOTESVERSION,
	ZNEEDSINITIALFETCHFROMCLOUD,
	ZNEEDSTOBEFETCHEDFROMCLOUD,
	ZNEEDSTOSAVEUSERSPECIFICRECORD,
	ZCLOUDSTATE,
	ZACCOUNT,
	ZCHECKEDFORLOCATION,
	ZFILESIZE,
	ZHANDWRITINGSUMMARYVERSION,
	ZHASMARKUPDATA,
	ZIMAGECLASSIFICATIONSUMMARYVERSION,
	ZIMAGEFILTERTYPE,
	ZNEEDSINITIALRELATIONSHIPSETUP,
	ZOCRSUMMARYVERSION,
	ZORIENTATION,
	ZSECTION,
	ZURLEXPIRED,
	ZLOCATION,
	ZMEDIA,
	ZNOTE,
	ZNOTEUSINGTITLEFORNOTETITLE,
	ZPARENTATTACHMENT,
	ZAPPEARANCETYPE,
	ZSCALEWHENDRAWING,
	ZVERSION,
	ZVERSIONOUTOFDATE,
	ZATTACHMENT,
	ZSTATE,
	ZACCOUNT1,
	ZACCOUNT2,
	ZSTATE1,
	ZNOTE1,
	ZPARENTATTACHMENT1,
	ZTYPE,
	ZACCOUNT3,
	ZATTACHMENT1,
	ZATTACHMENTVIEWTYPE,
	ZISPINNED,
	ZISSYSTEMPAPER,
	ZLEGACYNOTEWASPLAINTEXT,
	ZNOTEHASCHANGES,
	ZPAPERSTYLETYPE,
	ZPREFERREDBACKGROUNDTYPE,
	ZACCOUNT4,
	ZFOLDER,
	ZNOTEDATA,
	ZTITLESOURCEATTACHMENT,
	ZISHIDDENNOTECONTAINER,
	ZSORTORDER,
	ZOWNER,
	ZACCOUNTTYPE,
	ZDIDCHOOSETOMIGRATE,
	ZDIDFINISHMIGRATION,
	ZDIDMIGRATEONMAC,
	ZSTOREDATASEPARATELY,
	ZACCOUNTDATA,
	ZCUSTOMNOTESORTTYPEVALUE,
	ZFOLDERTYPE,
	ZIMPORTEDFROMLEGACY,
	ZACCOUNT5,
	ZPARENT,
	CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
	ZCROPPINGQUADBOTTOMLEFTX,
	ZCROPPINGQUADBOTTOMLEFTY,
	ZCROPPINGQUADBOTTOMRIGHTX,
	ZCROPPINGQUADBOTTOMRIGHTY,
	ZCROPPINGQUADTOPLEFTX,
	ZCROPPINGQUADTOPLEFTY,
	ZCROPPINGQUADTOPRIGHTX,
	ZCROPPINGQUADTOPRIGHTY,
	ZDURATION,
	CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,
	ZORIGINX,
	ZORIGINY,
	CAST(ZPREVIEWUPDATEDATE AS DOUBLE) AS ZPREVIEWUPDATEDATE,
	ZSIZEHEIGHT,
	ZSIZEWIDTH,
	ZHEIGHT,
	CAST(ZMODIFIEDDATE AS DOUBLE) AS ZMODIFIEDDATE,
	ZSCALE,
	ZWIDTH,
	CAST(ZSTATEMODIFICATIONDATE AS DOUBLE) AS ZSTATEMODIFICATIONDATE,
	CAST(ZCREATIONDATE1 AS DOUBLE) AS ZCREATIONDATE1,
	CAST(ZCREATIONDATE2 AS DOUBLE) AS ZCREATIONDATE2,
	CAST(ZMODIFICATIONDATEATIMPORT AS DOUBLE) AS ZMODIFICATIONDATEATIMPORT,
	CAST(ZCREATIONDATE3 AS DOUBLE) AS ZCREATIONDATE3,
	CAST(ZFOLDERMODIFICATIONDATE AS DOUBLE) AS ZFOLDERMODIFICATIONDATE,
	CAST(ZLASTACTIVITYRECENTUPDATESVIEWEDDATE AS DOUBLE) AS ZLASTACTIVITYRECENTUPDATESVIEWEDDATE,
	CAST(ZLASTACTIVITYSUMMARYVIEWEDDATE AS DOUBLE) AS ZLASTACTIVITYSUMMARYVIEWEDDATE,
	CAST(ZLASTATTRIBUTIONSVIEWEDDATE AS DOUBLE) AS ZLASTATTRIBUTIONSVIEWEDDATE,
	CAST(ZLASTNOTIFIEDDATE AS DOUBLE) AS ZLASTNOTIFIEDDATE,
	CAST(ZLASTOPENEDDATE AS DOUBLE) AS ZLASTOPENEDDATE,
	CAST(ZLASTVIEWEDMODIFICATIONDATE AS DOUBLE) AS ZLASTVIEWEDMODIFICATIONDATE,
	CAST(ZLEGACYMODIFICATIONDATEATIMPORT AS DOUBLE) AS ZLEGACYMODIFICATIONDATEATIMPORT,
	CAST(ZMODIFICATIONDATE1 AS DOUBLE) AS ZMODIFICATIONDATE1,
	CAST(ZCUSTOMNOTESORTTYPEMODIFICATIONDATE AS DOUBLE) AS ZCUSTOMNOTESORTTYPEMODIFICATIONDATE,
	CAST(ZDATEFORLASTTITLEMODIFICATION AS DOUBLE) AS ZDATEFORLASTTITLEMODIFICATION,
	CAST(ZPARENTMODIFICATIONDATE AS DOUBLE) AS ZPARENTMODIFICATIONDATE,
	ZIDENTIFIER,
	ZPASSWORDHINT,
	ZZONEOWNERNAME,
	ZADDITIONALINDEXABLETEXT,
	ZFALLBACKSUBTITLEIOS,
	ZFALLBACKSUBTITLEMAC,
	ZFALLBACKTITLE,
	ZHANDWRITINGSUMMARY,
	ZIMAGECLASSIFICATIONSUMMARY,
	ZOCRSUMMARY,
	ZREMOTEFILEURLSTRING,
	ZSUMMARY,
	ZTITLE,
	ZTYPEUTI,
	ZURLSTRING,
	ZUSERTITLE,
	ZDEVICEIDENTIFIER,
	ZDISPLAYTEXT,
	ZSTANDARDIZEDCONTENT,
	ZALTTEXT,
	ZTOKENCONTENTIDENTIFIER,
	ZTYPEUTI1,
	ZCONTENTHASHATIMPORT,
	ZFILENAME,
	ZLEGACYCONTENTHASHATIMPORT,
	ZLEGACYIMPORTDEVICEIDENTIFIER,
	ZLEGACYMANAGEDOBJECTIDURIREPRESENTATION,
	ZSELECTEDINKCOLORSTRING,
	ZSELECTEDINKIDENTIFIER,
	ZSNIPPET,
	ZTHUMBNAILATTACHMENTIDENTIFIER,
	ZTITLE1,
	ZACCOUNTNAMEFORACCOUNTLISTSORTING,
	ZNESTEDTITLEFORSORTING,
	ZNAME,
	ZUSERRECORDNAME,
	ZSMARTFOLDERQUERYJSON,
	ZTITLE2,
	ZPAPERASSETSURL,
	ZPAPERDATABASEURL,
	ZACTIVITYEVENTSDATA,
	ZASSETCRYPTOINITIALIZATIONVECTOR,
	ZASSETCRYPTOTAG,
	ZCRYPTOINITIALIZATIONVECTOR,
	ZCRYPTOSALT,
	ZCRYPTOTAG,
	ZCRYPTOWRAPPEDKEY,
	ZENCRYPTEDVALUESJSON,
	ZREPLICAIDTONOTESVERSIONDATA,
	ZSERVERRECORDDATA,
	ZSERVERSHAREDATA,
	ZUNAPPLIEDENCRYPTEDRECORD,
	ZUSERSPECIFICSERVERRECORDDATA,
	ZMERGEABLEDATA,
	ZFALLBACKIMAGECRYPTOINITIALIZATIONVECTOR,
	ZFALLBACKIMAGECRYPTOTAG,
	ZLINKPRESENTATIONARCHIVEDMETADATA,
	ZMARKUPMODELDATA,
	ZMERGEABLEDATA1,
	ZMETADATADATA,
	ZSYNAPSEDATA,
	ZCRYPTOMETADATAINITIALIZATIONVECTOR,
	ZCRYPTOMETADATATAG,
	ZENCRYPTEDMETADATA,
	ZMETADATA,
	ZLASTNOTIFIEDTIMESTAMPDATA,
	ZLASTVIEWEDTIMESTAMPDATA,
	ZREPLICAIDTOUSERIDDICTDATA,
	ZCRYPTOVERIFIER,
	ZMERGEABLEDATA2").ToList());
        }

        /// <summary>
        /// 获取主键
        /// </summary>
        public List<Z_PRIMARYKEYModel> GetPRIMARYKEY()
        {
            // Both layouts have their own Z_PRIMARYKEY entity, but each is mapped to the same
            // Z_PRIMARYKEYModel list, so callers see one shape.
            if (!_isNew)
                return iOSEntityToModel<List<Z_PRIMARYKEYModel>>(Db.Queryable<calriVio.DBv15.Entity.NoteEntity.Low.Z_PRIMARYKEY>().ToList());

            return iOSEntityToModel<List<Z_PRIMARYKEYModel>>(Db.Queryable<calriVio.DBv15.Entity.NoteEntity.New.Z_PRIMARYKEY>().ToList());
        }

        /// <summary>
        /// 获取ZICCLOUDSTATEMaxRowId
        /// </summary>
        public long GetZICCLOUDSTATEMaxRowId()
        {
            // There is no layout check here or in the method below; both query the newer-layout
            // tables whatever _isNew says.
            return Db.Queryable<ZICCLOUDSTATE>().Max(p => p.Z_PK);
        }

        /// <summary>
        /// 获取ZICCLOUDSYNCINGOBJECTMaxRowId
        /// </summary>
        public long GetZICCLOUDSYNCINGOBJECTMaxRowId()
        {
            return Db.Queryable<ZICCLOUDSYNCINGOBJECT>().Max(p => p.Z_PK);
        }

        /// <summary>
        /// 获取 捞取低版本没有的数据 重新插入
        /// </summary>
        public List<ZICNOTEDATAModel> GetNOTEDATA()
        {
            if (!_isNew)
                return null;

            // Unlike GetNoteObject, this reads every mapped column with no casts.
            return iOSEntityToModel<List<ZICNOTEDATAModel>>(Db.Queryable<ZICNOTEDATA>().ToList());
        }

        /// <summary>
        /// 更新ZICCLOUDSYNCINGOBJECT记录
        /// </summary>
        public void UpdateZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel exist)
        {
            if (!_isNew)
                return;

            // Every column except Z_PK is overwritten with the values of exist, on the single row
            // whose Z_PK equals exist.Z_PK; if no row matches, nothing changes.
            Db.Updateable<ZICCLOUDSYNCINGOBJECT>((object)exist).IgnoreColumns(i => i.Z_PK).Where(i => i.Z_PK.Equals(exist.Z_PK)).ExecuteCommand();
        }

        /// <summary>
        /// 插入ZICCLOUDSYNCINGOBJECT记录
        /// </summary>
        public long InsertZICCLOUDSYNCINGOBJECT(ZICCLOUDSYNCINGOBJECTModel model)
        {
            if (!_isNew)
                return -1;

            // The model is converted to the entity first, so only the columns that the entity maps
            // are written.
            var ent = ModelToiOSEntity<ZICCLOUDSYNCINGOBJECT>(model);
            // Z_PK is left out so the database assigns it, and ExecuteReturnIdentity hands that
            // key back. For example, if the table's last key is 40, the new row usually gets 41.
            // Z_PRIMARYKEY is not updated here.
            return Db.Insertable(ent)
                .IgnoreColumns(p => p.Z_PK)
                .ExecuteReturnIdentity();//返回主键
        }

        /// <summary>
        /// 插入ZICCLOUDSTATE记录
        /// </summary>
        public long InsertZICCLOUDSTATE(ZICCLOUDSTATEModel model)
        {
            if (!_isNew)
                return -1;

            var ent = ModelToiOSEntity<ZICCLOUDSTATE>(model);
            // Works the same way as the insert above. The key returned is the one that
            // GetZICCLOUDSTATEMaxRowId would report straight after the insert.
            return Db.Insertable(ent)
                .IgnoreColumns(p => p.Z_PK)
                .ExecuteReturnIdentity();//返回主键
        }

        /// <summary>
        /// 插入NOTEDATA记录
        /// </summary>
        public long InsertZICNOTEDATA(ZICNOTEDATAModel model)
        {
            // Because this is a conditional expression, the model is converted and inserted only
            // in the newer layout; the older layout returns -1 without touching the database.
            return _isNew ? Db.Insertable(ModelToiOSEntity<ZICNOTEDATA>(model))
                .IgnoreColumns(p => p.Z_PK)
                .ExecuteReturnIdentity() : -1;
        }

        /// <summary>
        /// 更新ZICNOTEDATAModel记录
        /// </summary>
        public void UpdateZICNOTEDATA(ZICNOTEDATAModel model)
        {
            if (_isNew)
            {
                // Converts the model before the update and then rewrites all columns except Z_PK
                // on the row whose key matches model.Z_PK.
                Db.Updateable(ModelToiOSEntity<ZICNOTEDATA>(model)).IgnoreColumns(p => p.Z_PK).Where(it => it.Z_PK.Equals(model.Z_PK)).ExecuteCommand();
            }
        }

        /// <summary>
        /// 修改Z_PrimaryKey
        /// </summary>
        /// <param name="Name">主键name</param>
        /// <param name="Value">主键value</param>
        public void UpdateZ_PrimaryKey(long Name, long Value)
        {
            // Name is matched against Z_ENT, so it is an entity number, not text. For example,
            // UpdateZ_PrimaryKey(5, 120) sets Z_MAX to 120 on the row whose Z_ENT is 5; with no
            // such row, nothing is written.
            if (_isNew)
                Db.Updateable<DBv15.Entity.NoteEntity.New.Z_PRIMARYKEY>().SetColumns(it => new DBv15.Entity.NoteEntity.New.Z_PRIMARYKEY
                {
                    Z_MAX = Value
                }).Where(it => it.Z_ENT.Equals(Name)).ExecuteCommand();
            else
                Db.Updateable<DBv15.Entity.NoteEntity.Low.Z_PRIMARYKEY>().SetColumns(it => new DBv15.Entity.NoteEntity.Low.Z_PRIMARYKEY
                {
                    Z_MAX = Value
                }).Where(it => it.Z_ENT.Equals(Name)).ExecuteCommand();
        }

        #region 低版本Zoo
        /// <summary>
        /// Older-layout reads: each returns null when _isNew is true.
        /// </summary>
        public List<ZNOTEModel> GetNotes()
        {
            if (_isNew)
                return null;

            // As in GetNoteObject, only the listed columns are filled, and the two date columns
            // are cast to DOUBLE.
            return iOSEntityToModel<List<ZNOTEModel>>(Db.Queryable<DBv15.Entity.NoteEntity.Low.ZNOTE>().Select($@"Z_PK,
	Z_ENT,
	Z_OPT,
	ZCONTAINSCJK,
	ZCONTENTTYPE,
	ZDELETEDFLAG,
	ZEXTERNALFLAGS,
	ZEXTERNALSEQUENCENUMBER,
	ZEXTERNALSERVERINTID,
	ZINTEGERID,
	ZISBOOKKEEPINGENTRY,
	ZBODY,
	ZSTORE,
	CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
	CAST(ZMODIFICATIONDATE AS DOUBLE) AS ZMODIFICATIONDATE,
	ZAUTHOR,
	ZGUID,
	ZSERVERID,
	ZSUMMARY,
	ZTITLE").ToList());
        }
        public List<ZNOTEBODYModel> GetNoteBodies()
        {
            if (_isNew)
                return null;

            // Reads every note body row with all of its mapped columns.
            return iOSEntityToModel<List<ZNOTEBODYModel>>(Db.Queryable<DBv15.Entity.NoteEntity.Low.ZNOTEBODY>().ToList());
        }
        #endregion

        public bool CheckHasData()
        {
            // Always queries the older layout's ZNOTE table, whatever _isNew says; it returns true
            // as soon as at least one row exists.
            return Db.Queryable<DBv15.Entity.NoteEntity.Low.ZNOTE>().Any();
        }
        void IDBBase.CheckPoint()
        {
            // Each explicit IDBBase member below simply calls the base method of the same name, so
            // transaction, trigger and checkpoint behaviour all lives in DbContext.
            base.CheckPoint();
        }

        void IDBBase.CreateTrigger()
        {
            base.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            base.ClearTrigger();
        }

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
