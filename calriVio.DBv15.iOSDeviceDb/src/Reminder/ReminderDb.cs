/*
 * Reads and writes one SQLite reminders store through the SqlSugar client `Db` that the DbContext
 * base class holds. Each read takes a whole table (reminder objects, cloud states or key counters)
 * and turns the entity list into model types with iOSEntityToModel. Each write goes the other way
 * through ModelToiOSEntity and leaves Z_PK for SQLite to assign. CheckIsReal lets a caller confirm
 * the file before any read or write, and UpdatePrimryKey sets the key counters. Transaction calls
 * pass straight to the base class, and calendar members of the shared interface answer without
 * touching the database.
 */
using System.Collections.Generic;

using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.CalendarModel;
using calriVio.DB.iOSModel.ReminderModel;
using calriVio.DBv15.Entity.ReminderEntity;

namespace calriVio.DBv15.iOSDeviceDb.Reminder
{
    /// <summary>
    /// The reminder implementation of IReminder; every query runs on the base class's `Db` client,
    /// so one instance works against the single path given to its constructor.
    /// </summary>
    public class ReminderDb : DbContext, IReminder
    {
        /// <summary>
        /// 构造函数：设置数据路径
        /// </summary>
        /// <param name="dbPath">路径</param>
        public ReminderDb(string dbPath)
            : base(dbPath, true)
        {
        }

        public void ClearTable()
        {
        }

        #region 是否是真正的提醒事项数据库
        /// <summary>
        /// 是否是真正的提醒事项数据库
        /// </summary>
        public bool CheckIsReal()
        {
            // True only when ZREMCDOBJECT has a row with Z_PK 1 whose ZINACTIVE is 0. An empty
            // table gives false, and so does a row 1 with ZINACTIVE 1. The Select string keeps the
            // query to the two tested columns.
            return Db.Queryable<ZREMCDOBJECT>().Select("Z_PK,ZINACTIVE").Where(p => p.Z_PK == 1 && p.ZINACTIVE == 0).Any();
        }
        #endregion

        #region 获取ZREMCDOBJECT集合
        /// <summary>
        /// Returns every row of ZREMCDOBJECT, active or not, in the order SQLite yields them; there
        /// is no filter or sort.
        /// </summary>
        public List<ZREMCDOBJECTModel> GetREMOBJECTS()
        {
            // The columns are named one by one so each result column maps by name onto the entity.
            // Every date column is CAST AS DOUBLE and aliased back to its own name. A date stored
            // as an integer or as a real therefore reaches the entity as a floating number under
            // the column name the mapping expects.
            return iOSEntityToModel<List<ZREMCDOBJECTModel>>(Db.Queryable<ZREMCDOBJECT>()
                .Select(@"Z_PK,
	Z_ENT,
	Z_OPT,
	ZCKDIRTYFLAGS,
	ZCKNEEDSINITIALFETCHFROMCLOUD,
	ZCKNEEDSTOBEFETCHEDFROMCLOUD,
	ZEFFECTIVEMINIMUMSUPPORTEDAPPVERSION,
	ZMARKEDFORDELETION,
	ZMINIMUMSUPPORTEDAPPVERSION,
	ZACCOUNT,
	ZCKCLOUDSTATE,
	ZDAALLOWSCALENDARADDDELETEMODIFY,
	ZDASUPPORTSSHAREDCALENDARS,
	ZDAWASMIGRATED,
	ZDIDCHOOSETOMIGRATE,
	ZDIDCHOOSETOMIGRATELOCALLY,
	ZDIDFINISHMIGRATION,
	ZINACTIVE,
	ZPERSISTENCECLOUDSCHEMAVERSION,
	ZTYPE,
	ZREMINDER,
	ZTRIGGER,
	Z8_TRIGGER,
	ZALARM,
	ZPROXIMITY,
	ZEVENT,
	ZSTATUS,
	ZASSIGNEE,
	ZORIGINATOR,
	ZREMINDER1,
	ZREMINDER2,
	ZFILESIZE,
	ZHEIGHT,
	ZWIDTH,
	ZREMINDER3,
	ZOWNER,
	ZTYPE1,
	ZHASHTAGLABEL,
	ZREMINDER4,
	ZDADISPLAYORDER,
	ZDAISEVENTONLYCONTAINER,
	ZDAISIMMUTABLE,
	ZDAISNOTIFICATIONSCOLLECTION,
	ZDAISREADONLY,
	ZISGROUP,
	ZSHARINGSTATUS,
	ZSHOWINGLARGEATTACHMENTS,
	ZSPOTLIGHTINDEXCOUNT,
	ZPARENTACCOUNT,
	ZPARENTLIST,
	ZSHAREDOWNER,
	ZLASTACCESSEDSINCEREFERENCEDATE,
	ZLISTTYPERAWVALUE,
	ZSERIALIZATIONVERSION,
	ZFIRSTDAYOFTHEWEEK,
	ZFREQUENCY,
	ZINTERVAL,
	ZOCCURRENCECOUNT,
	ZREMINDER5,
	ZALLDAY,
	ZCOMPLETED,
	ZDISPLAYDATEISALLDAY,
	ZDISPLAYDATEUPDATEDFORSECONDSFROMGMT,
	ZFLAGGED,
	ZICSDISPLAYORDER,
	ZPRIORITY,
	ZSPOTLIGHTINDEXCOUNT1,
	ZLIST,
	ZPARENTREMINDER,
	ZSHAREDTOMEREMINDERPLACEHOLDER,
	ZREMINDER6,
	ZACCESSLEVEL,
	ZSTATUS1,
	ZLIST1,
	ZSHOWINGLARGEATTACHMENTS1,
	ZPARENTACCOUNT1,
	ZPARENTLIST1,
	Z6REMINDERS,
	Z_FOK_REMINDER,
	Z_FOK_REMINDER1,
	Z_FOK_PARENTLIST,
	Z_FOK_PARENTACCOUNT,
	Z_FOK_REMINDER2,
	Z_FOK_LIST,
	Z_FOK_PARENTLIST1,
	Z_FOK_PARENTACCOUNT1,
	CAST(ZACKNOWLEDGEDDATE AS DOUBLE) AS ZACKNOWLEDGEDDATE,
	ZLATITUDE,
	ZLONGITUDE,
	ZRADIUS,
	ZTIMEINTERVAL,
	CAST(ZASSIGNEDDATE AS DOUBLE) AS ZASSIGNEDDATE,
	ZLENGTH,
	CAST(ZCREATIONDATE AS DOUBLE) AS ZCREATIONDATE,
	CAST(ZLASTUSERACCESSDATE AS DOUBLE) AS ZLASTUSERACCESSDATE,
	CAST(ZENDDATE AS DOUBLE) AS ZENDDATE,
	CAST(ZCOMPLETIONDATE AS DOUBLE) AS ZCOMPLETIONDATE,
	CAST(ZCREATIONDATE1 AS DOUBLE) AS ZCREATIONDATE1,
	CAST(ZDISPLAYDATEDATE AS DOUBLE) AS ZDISPLAYDATEDATE,
	CAST(ZDUEDATE AS DOUBLE) AS ZDUEDATE,
	CAST(ZLASTBANNERPRESENTATIONDATE AS DOUBLE) AS ZLASTBANNERPRESENTATIONDATE,
	CAST(ZLASTMODIFIEDDATE AS DOUBLE) AS ZLASTMODIFIEDDATE,
	CAST(ZSTARTDATE AS DOUBLE) AS ZSTARTDATE,
	ZCKIDENTIFIER,
	ZCKZONEOWNERNAME,
	ZDAPUSHKEY,
	ZDASYNCTOKEN,
	ZEXTERNALIDENTIFIER,
	ZEXTERNALMODIFICATIONTAG,
	ZCKUSERRECORDNAME,
	ZDACONSTRAINTSDESCRIPTIONPATH,
	ZNAME,
	ZPERSONID,
	ZALARMUID,
	ZORIGINALALARMUID,
	ZADDRESS,
	ZCONTACTLABEL,
	ZLOCATIONUID,
	ZREFERENCEFRAMESTRING,
	ZROUTING,
	ZTITLE,
	ZCKASSIGNEEIDENTIFIER,
	ZCKORIGINATORIDENTIFIER,
	ZUTI,
	ZFILENAME,
	ZTRANSCRIBEDTEXT,
	ZREMINDERIDENTIFIER,
	ZOLDEXTERNALIDENTIFIER,
	ZOLDLISTIDENTIFIER,
	ZOLDEXTERNALIDENTIFIER1,
	ZOLDLISTIDENTIFIER1,
	ZUUIDSTRING,
	ZNAME1,
	ZSHAREDTOMEREMINDERCKIDENTIFIER,
	ZBADGEEMBLEM,
	ZDAEXTERNALIDENTIFICATIONTAG,
	ZNAME2,
	ZSHAREDOWNERADDRESS,
	ZSHAREDOWNERNAME,
	ZSORTINGSTYLE,
	ZCONCATENATEDCONTAINERIDSWITHLOCALCONTAINERIDPREFIX,
	ZCONCATENATEDELEMENTIDSWITHLOCALELEMENTIDPREFIX,
	ZLISTID,
	ZCKPARENTREMINDERIDENTIFIER,
	ZDACALENDARITEMUNIQUEIDENTIFIER,
	ZDISPLAYDATETIMEZONE,
	ZNOTES,
	ZTIMEZONE,
	ZTITLE1,
	ZADDRESS1,
	ZDISPLAYNAME,
	ZFIRSTNAME,
	ZLASTNAME,
	ZMIDDLENAME,
	ZNAMEPREFIX,
	ZNAMESUFFIX,
	ZNICKNAME,
	ZBADGEEMBLEM1,
	ZNAME3,
	ZSMARTLISTTYPE,
	ZSORTINGSTYLE1,
	ZIDENTIFIER,
	ZOWNINGREMINDERIDENTIFIER,
	ZURL,
	ZHOSTURL,
	ZREMINDERIDENTIFIER1,
	ZETAG,
	ZICSURL,
	ZOWNINGLISTIDENTIFIER,
	ZRESOLUTIONTOKENMAP,
	ZRESOLUTIONTOKENMAP_V2_JSON,
	ZCOLOR,
	ZCOLOR1,
	ZCKSERVERRECORDDATA,
	ZCKSERVERSHAREDATA,
	ZRESOLUTIONTOKENMAP_V3_JSONDATA,
	ZLISTIDSMERGEABLEORDERING,
	ZLISTIDSMERGEABLEORDERING_V2,
	ZPERSONIDSALT_V1,
	ZDATECOMPONENTSDATA,
	ZMAPKITHANDLE,
	ZMETADATA,
	ZDABULKREQUESTS,
	ZREMINDERIDSMERGEABLEORDERING,
	ZREMINDERIDSMERGEABLEORDERING_V2_JSON,
	ZHINTDATA,
	ZDAYSOFTHEMONTH,
	ZDAYSOFTHEWEEK,
	ZDAYSOFTHEYEAR,
	ZMONTHSOFTHEYEAR,
	ZSETPOSITIONS,
	ZWEEKSOFTHEYEAR,
	ZCONTACTHANDLES,
	ZIMPORTEDICSDATA,
	ZNOTESDOCUMENT,
	ZSIRIFOUNDINAPPSDATA,
	ZTITLEDOCUMENT,
	ZUSERACTIVITY,
	ZFILTERDATA").ToList());
        }
        #endregion

        #region 获取ZREMCKCLOUDSTATE集合
        public List<ZREMCKCLOUDSTATEModel> GetREMCiCloudStates()
        {
            // Same pattern as the reminder read on the smaller cloud-state table;
            // ZLOCALVERSIONDATE is its only cast column, for the same reason.
            return iOSEntityToModel<List<ZREMCKCLOUDSTATEModel>>(Db.Queryable<ZREMCKCLOUDSTATE>()
                .Select(@"Z_PK,
				Z_ENT,
				Z_OPT,
				ZCURRENTLOCALVERSION,
				ZINCLOUD,
				ZLATESTVERSIONSYNCEDTOCLOUD,
				ZOBJECT,
				Z5_OBJECT,
				CAST(ZLOCALVERSIONDATE AS DOUBLE) AS ZLOCALVERSIONDATE").ToList());
        }
        #endregion

        #region 获取Z_PRIMARYKEY集合
        public List<Z_PRIMARYKEYModel> GetZ_PRIMARYKEYModels()
        {
            // Reads the whole counter table with no column list, so every entity property is
            // filled; each row pairs a Z_NAME with its Z_MAX.
            return iOSEntityToModel<List<Z_PRIMARYKEYModel>>(Db.Queryable<Z_PRIMARYKEY>().ToList());
        }
        #endregion

        #region 插入ZREMCDOBJECT对象
        public long InsertREMOBJECTS(List<ZREMCDOBJECTModel> REMCDobjects)
        {
            // Z_PK is left out of the insert so SQLite assigns every key itself. The long returned
            // is the identity SqlSugar reports for the insert, not a count of rows written.
            return Db.Insertable<ZREMCDOBJECT>(ModelToiOSEntity<List<ZREMCDOBJECT>>(REMCDobjects)).IgnoreColumns(i => i.Z_PK).ExecuteReturnIdentity();
        }
        public long InsertREMOBJECT(ZREMCDOBJECTModel REMCDobject)
        {
            // Single-row form of the insert above; the return value is the Z_PK SQLite gave the
            // new row.
            return Db.Insertable<ZREMCDOBJECT>(ModelToiOSEntity<ZREMCDOBJECT>(REMCDobject)).IgnoreColumns(i => i.Z_PK).ExecuteReturnIdentity();
        }
        #endregion

        #region 插入ZREMCKCLOUDSTATE对象
        public long InsertREMiCloutdState(List<ZREMCKCLOUDSTATEModel> REMCKiVloudState)
        {
            // Batch insert of cloud-state rows. It keeps the same rule: Z_PK is never written from
            // the model, so any key the caller set on a model is dropped.
            return Db.Insertable<ZREMCKCLOUDSTATE>(ModelToiOSEntity<List<ZREMCKCLOUDSTATE>>(REMCKiVloudState)).IgnoreColumns(i => i.Z_PK).ExecuteReturnIdentity();
        }

        public long InsertREMCloudState(ZREMCKCLOUDSTATEModel ZREMCKCLOUDSTATEModel)
        {
            // Single cloud-state row; returns its new Z_PK in the same way as InsertREMOBJECT.
            return Db.Insertable<ZREMCKCLOUDSTATE>(ModelToiOSEntity<ZREMCKCLOUDSTATE>(ZREMCKCLOUDSTATEModel)).IgnoreColumns(i => i.Z_PK).ExecuteReturnIdentity();
        }
        #endregion

        #region 更新Z_PRIMARYKEY表
        public void UpdatePrimryKey(string Name, long Value)
        {
            // Overwrites Z_MAX rather than adding to it. For example, a row holding 150 updated
            // with Value 120 ends at 120, so the caller must pass the final counter value. If no
            // Z_NAME equals Name, nothing changes and no error is raised, because the affected-row
            // count is discarded.
            Db.Updateable<Z_PRIMARYKEY>().SetColumns(it => new Z_PRIMARYKEY()
            {
                Z_MAX = Value,
            }).Where(it => it.Z_NAME.Equals(Name)).ExecuteCommand();
        }
        #endregion

        #region 获取数据库路径
        public string GetDbPath()
        {
            // Hands back the DbPath kept by the base class, which is the path passed to the
            // constructor.
            return DbPath;
        }
        #endregion

        #region   没有用到的表
        /// <summary>
        /// The calendar list reads return null rather than an empty list, so a caller that loops
        /// over the result must check for null first.
        /// </summary>
        public List<ScheduledTaskCacheModel> GetScheduledTaskCaches()
        {
            return null;
        }
        /// <summary>
        /// The owner id is ignored; the answer is null for any value.
        /// </summary>
        public List<AlarmModel> GetAlarms(long calendaritem_owner_id)
        {
            return null;
        }

        public List<CalendarItemModel> GetCalendarItems()
        {
            return null;
        }

        public List<CalendarModel> GetCalendars()
        {
            return null;
        }

        public List<CategoryLinkModel> GetCategoryLinks()
        {
            return null;
        }

        public List<CategoryModel> GetCateGorys()
        {
            return null;
        }
        public List<IdentityModel> GetIdentitys()
        {
            return null;
        }

        public List<LocationModel> GetLocations()
        {
            return null;
        }
        public List<StoreModel> GetStores()
        {
            return null;
        }

        /// <summary>
        /// The calendar inserts write nothing and always return 0, whether the argument is one
        /// model, a list, or null.
        /// </summary>
        public int Insert_Alarm(AlarmModel alarm)
        {
            return 0;
        }

        public int Insert_Alarms(List<AlarmModel> alarms)
        {
            return 0;
        }

        public int Insert_Calendar(CalendarModel calendar)
        {
            return 0;
        }

        public int Insert_calendarItem(CalendarItemModel calendarItem)
        {
            return 0;
        }

        public int Insert_calendarItems(List<CalendarItemModel> calendarItems)
        {
            return 0;
        }

        public int Insert_Calendars(List<CalendarModel> calendars)
        {
            return 0;
        }

        public int Insert_Category(CategoryModel category)
        {
            return 0;
        }

        public int Insert_CategoryLink(CategoryLinkModel categoryLink)
        {
            return 0;
        }

        public int Insert_CategoryLinks(List<CategoryLinkModel> categoryLinks)
        {
            return 0;
        }

        public int Insert_Categorys(List<CategoryModel> categorys)
        {
            return 0;
        }

        public int Insert_identity(IdentityModel identity)
        {
            return 0;
        }

        public int Insert_identitys(List<IdentityModel> identitys)
        {
            return 0;
        }

        public int Insert_Location(LocationModel location)
        {
            return 0;
        }

        public int Insert_Locations(List<LocationModel> locations)
        {
            return 0;
        }

        public int Insert_ScheduledTaskCache(ScheduledTaskCacheModel scheduledTaskCache)
        {
            return 0;
        }

        public int Insert_ScheduledTaskCaches(List<ScheduledTaskCacheModel> scheduledTaskCaches)
        {
            return 0;
        }

        public int Insert_Store(StoreModel store)
        {
            return 0;
        }

        public int Insert_Stores(List<StoreModel> stores)
        {
            return 0;
        }

        /// <summary>
        /// Database properties get the same null answer as the calendar reads.
        /// </summary>
        public List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Explicit IDBBase members; they are reachable only through an IDBBase reference and each
        /// one forwards to the base class method of the same name.
        /// </summary>
        void IDBBase.CheckPoint()
        {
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

        /// <summary>
        /// Writes made between this call and CommitTran or RollBackTrans belong to one transaction
        /// managed by the base class; either closing call must follow a begin.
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
