/*
 * Reads the tables of a calendar SQLite store into model lists and writes models back as entities,
 * with every read and write going through the shared DbContext base. Each read queries one entity
 * table in full and converts it with iOSEntityToModel. Each write converts a model or a list with
 * ModelToiOSEntity and then inserts it. Single inserts return either the affected row count or the
 * new row's identity, depending on the table, and list inserts return whatever CycleInsert
 * reports. The IDBBase region forwards interface calls to the base class's transaction, trigger
 * and checkpoint methods.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.CalendarModel;
using CalendarEntity = calriVio.DBv12.Entity.CalendarEntity;
using calriVio.Db.iOSDeviceDbService;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv12.iOSDeviceDb.Calendar
{
    /// <summary>
    /// The path given to the constructor goes to the base class, and every member below queries
    /// through the inherited Db client for that database.
    /// </summary>
    public class CalendarDb : DbContext, IReminder, ICalendar
    {
        public CalendarDb(string dbPath) : base(dbPath, true) { }

        public bool CheckIsReal()
        {
            return true;
        }

        public void ClearTable()
        {
        }

        /// <summary>
        /// Reads every row with no filter or ordering and maps the whole list at once; each Get
        /// method below follows the same full-table pattern, so a large table is loaded into memory
        /// in one call.
        /// </summary>
        public List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties()
        {
            return iOSEntityToModel<List<_SqliteDatabasePropertiesModel>>(Db.Queryable<CalendarEntity._SqliteDatabaseProperties>().ToList());
        }

        public List<CalendarItemModel> GetCalendarItems()
        {
            return iOSEntityToModel<List<CalendarItemModel>>(Db.Queryable<CalendarEntity.CalendarItem>().ToList());
        }

        public List<CalendarModel> GetCalendars()
        {
            return iOSEntityToModel<List<CalendarModel>>(Db.Queryable<CalendarEntity.Calendar>().ToList());
        }

        public List<CategoryLinkModel> GetCategoryLinks()
        {
            return iOSEntityToModel<List<CategoryLinkModel>>(Db.Queryable<CalendarEntity.CategoryLink>().ToList());
        }

        public List<LocationModel> GetLocations()
        {
            return iOSEntityToModel<List<LocationModel>>(Db.Queryable<CalendarEntity.Location>().ToList());
        }

        public List<IdentityModel> GetIdentitys()
        {
            return iOSEntityToModel<List<IdentityModel>>(Db.Queryable<CalendarEntity.Identity>().ToList());
        }

        public List<CategoryModel> GetCateGorys()
        {
            return iOSEntityToModel<List<CategoryModel>>(Db.Queryable<CalendarEntity.Category>().ToList());
        }

        public List<ScheduledTaskCacheModel> GetScheduledTaskCaches()
        {
            return iOSEntityToModel<List<ScheduledTaskCacheModel>>(Db.Queryable<CalendarEntity.ScheduledTaskCache>().ToList());

        }

        public List<AlarmModel> GetAlarms(long calendaritem_owner_id)
        {
            return iOSEntityToModel<List<AlarmModel>>(Db.Queryable<CalendarEntity.Alarm>()
                .Where("calendaritem_owner_id = @ownerId", new { ownerId = calendaritem_owner_id }).ToList());
        }

        public List<StoreModel> GetStores()
        {
            return iOSEntityToModel<List<StoreModel>>(Db.Queryable<CalendarEntity.Store>().ToList());
        }

        #region Cal
        /// <summary>
        /// ExecuteCommand returns the number of rows written, so a successful call yields 1, not
        /// the new row's key.
        /// </summary>
        public int Insert_Calendar(CalendarModel calendar)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Calendar>(calendar);

            return Db.Insertable(entity).ExecuteCommand();
        }

        /// <summary>
        /// Converts the whole list in one mapping call, then hands the entities to the base class's
        /// CycleInsert and passes its return value straight back; the other list inserts in this
        /// region work the same way.
        /// </summary>
        public int Insert_Calendars(List<CalendarModel> calendars)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Calendar>>(calendars);

            return CycleInsert(entities);
        }



        public int Insert_calendarItem(CalendarItemModel calendarItem)
        {
            var entity = ModelToiOSEntity<CalendarEntity.CalendarItem>(calendarItem);

            return Db.Insertable(entity).ExecuteCommand();
        }

        public int Insert_calendarItems(List<CalendarItemModel> calendarItems)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.CalendarItem>>(calendarItems);

            return CycleInsert(entities);
        }

        public int Insert_Category(CategoryModel category)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Category>(category);

            return Db.Insertable(entity).ExecuteCommand();
        }

        public int Insert_Categorys(List<CategoryModel> categorys)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Category>>(categorys);

            return CycleInsert(entities);
        }

        /// <summary>
        /// _id 自动生成 添加记录
        /// </summary>
        /// <param name="categoryLink"></param>
        /// <returns>新添加记录的_id</returns>
        public int Insert_CategoryLink(CategoryLinkModel categoryLink)
        {
            var entity = ModelToiOSEntity<CalendarEntity.CategoryLink>(categoryLink);

            return Db.Insertable(entity).ExecuteReturnIdentity();
        }

        public int Insert_CategoryLinks(List<CategoryLinkModel> categoryLinks)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.CategoryLink>>(categoryLinks);

            return CycleInsert(entities);
        }

        public int Insert_identity(IdentityModel identity)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Identity>(identity);

            return Db.Insertable(entity).ExecuteCommand();
        }

        public int Insert_identitys(List<IdentityModel> identitys)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Identity>>(identitys);

            return CycleInsert(entities);
        }

        /// <summary>
        /// Store, ScheduledTaskCache, Alarm, Location and CategoryLink inserts use
        /// ExecuteReturnIdentity, so they return the key SQLite assigned to the new row, while
        /// Calendar, CalendarItem, Category and Identity inserts return a row count; a result of 5
        /// here means key 5, not five rows.
        /// </summary>
        public int Insert_Store(StoreModel store)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Store>(store);

            return Db.Insertable(entity).ExecuteReturnIdentity();
        }

        public int Insert_Stores(List<StoreModel> stores)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Store>>(stores);

            return CycleInsert(entities);
        }

        public int Insert_ScheduledTaskCache(ScheduledTaskCacheModel scheduledTaskCache)
        {
            var entity = ModelToiOSEntity<CalendarEntity.ScheduledTaskCache>(scheduledTaskCache);

            return Db.Insertable(entity).ExecuteReturnIdentity();
        }

        public int Insert_ScheduledTaskCaches(List<ScheduledTaskCacheModel> scheduledTaskCaches)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.ScheduledTaskCache>>(scheduledTaskCaches);

            return CycleInsert(entities);
        }

        public int Insert_Alarm(AlarmModel alarm)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Alarm>(alarm);

            return Db.Insertable(entity).ExecuteReturnIdentity();
        }

        public int Insert_Alarms(List<AlarmModel> alarms)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Alarm>>(alarms);
            return CycleInsert(entities);
        }

        public int Insert_Location(LocationModel location)
        {
            var entity = ModelToiOSEntity<CalendarEntity.Location>(location);

            return Db.Insertable(entity).ExecuteReturnIdentity();
        }

        public int Insert_Locations(List<LocationModel> locations)
        {
            var entities = ModelToiOSEntity<List<CalendarEntity.Location>>(locations);

            return CycleInsert(entities);
        }
        #endregion

        #region IReminder
        /// <summary>
        /// Every IReminder member in this region returns a fixed value without opening a table, so
        /// no reminder data is read from or written to this calendar database.
        /// </summary>
        public List<calriVio.DB.iOSModel.ReminderModel.ZREMCDOBJECTModel> GetREMOBJECTS()
        {
            return null;
        }

        public List<calriVio.DB.iOSModel.ReminderModel.Z_PRIMARYKEYModel> GetZ_PRIMARYKEYModels()
        {
            return null;
        }

        public List<calriVio.DB.iOSModel.ReminderModel.ZREMCKCLOUDSTATEModel> GetREMCiCloudStates()
        {

            return null;
        }

        public long InsertREMOBJECTS(List<calriVio.DB.iOSModel.ReminderModel.ZREMCDOBJECTModel> lists)
        {
            return 0;
        }

        public long InsertREMOBJECT(calriVio.DB.iOSModel.ReminderModel.ZREMCDOBJECTModel REMCDobject)
        {
            return 0;
        }
        public long InsertREMCloudState(calriVio.DB.iOSModel.ReminderModel.ZREMCKCLOUDSTATEModel REMCKCloudModel)
        {
            return 0;
        }

        public void UpdatePrimryKey(string Name, long Value)
        {

        }

        public string GetDbPath()
        {
            return "";
        }
        #endregion
        #region iDBBase

        /// <summary>
        /// Explicit implementations, so calls made through IDBBase reach the inherited DbContext
        /// methods of the same name.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            CheckPoint();
        }

        void IDBBase.CreateTrigger()
        {
            CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            ClearTrigger();
        }

        /// <summary>
        /// Transaction calls must be paired: call BeginTran before a batch of inserts, then either
        /// CommitTran to keep the rows or RollBackTrans to discard them.
        /// </summary>
        void IDBBase.BeginTran()
        {
            BeginTran();
        }

        void IDBBase.CommitTran()
        {
            CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            RollBackTrans();
        }

        #endregion
    }
}
