/*
 * Reads and writes the tables of a calendar SQLite database through the SqlSugar client Db that it
 * inherits from DbContext. Every getter queries one whole table as entities and converts the list
 * to the matching model type with iOSEntityToModel. Every insert goes the other way: it converts
 * models to entities with ModelToiOSEntity before writing them. Single rows go straight to
 * SqlSugar, while lists are converted in one call and handed to the inherited CycleInsert. The
 * IDBBase members at the end only forward checkpoint, trigger and transaction calls to the
 * context, so a caller can open a batch of inserts with BeginTran and end it with CommitTran or
 * RollBackTrans.
 */
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv15.iOSDeviceDb.Calendar
{
    /// <summary>
    /// 日历
    /// </summary>
    public class CalendarDb : DB.DataAccessBase.Database.DbContext, Db.iOSDeviceDbService.ICalendar
    {
        /// <summary>
        /// 数据库构造
        /// </summary>
        /// <param name="dbPath"></param>
        public CalendarDb(string dbPath)
            : base(dbPath, true)
        {}

        /// <summary>
        /// 清空表
        /// </summary>
        public void ClearTable()
        { 
        }

        #region 获取数据
        /// <summary>
        /// 获取数据库属性 
        /// </summary>
        public List<DB.iOSModel.CalendarModel._SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties()
        {
            // Loads every row of the table with no filter and no ORDER BY, so rows come in
            // whatever order SQLite returns them; an empty table gives an empty entity list to
            // convert.
            return (List<DB.iOSModel.CalendarModel._SqliteDatabasePropertiesModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel._SqliteDatabasePropertiesModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity._SqliteDatabaseProperties>().ToList());
        }
        /// <summary>
        /// Items
        /// </summary>
        public List<DB.iOSModel.CalendarModel.CalendarItemModel> GetCalendarItems()
        {
            // ToList runs before the conversion, so the whole item table is held in memory as
            // entities and then again as models.
            return (List<DB.iOSModel.CalendarModel.CalendarItemModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.CalendarItemModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.CalendarItem>().ToList());
        }
        /// <summary>
        /// calendar 日历集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.CalendarModel> GetCalendars()
        {
            // Same shape as the other getters: one unfiltered query per table, then a cast of the
            // converted result back to the model list type.
            return (List<DB.iOSModel.CalendarModel.CalendarModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.CalendarModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Calendar>().ToList());
        }

        /// <summary>
        /// CategoryLink
        /// </summary>
        public List<DB.iOSModel.CalendarModel.CategoryLinkModel> GetCategoryLinks()
        {
            return (List<DB.iOSModel.CalendarModel.CategoryLinkModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.CategoryLinkModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.CategoryLink>().ToList());
        }
        /// <summary>
        /// Location 获取Location集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.LocationModel> GetLocations()
        {
            return (List<DB.iOSModel.CalendarModel.LocationModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.LocationModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Location>().ToList());
        }

        /// <summary>
        /// Identity 获取Identity数据集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.IdentityModel> GetIdentitys()
        {
            // Only the Identity table is read; no join to items or calendars is made, so callers
            // link rows by their own id columns.
            return (List<DB.iOSModel.CalendarModel.IdentityModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.IdentityModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Identity>().ToList());
        }

        /// <summary>
        /// 获取类别集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.CategoryModel> GetCateGorys()
        {
            return (List<DB.iOSModel.CalendarModel.CategoryModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.CategoryModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Category>().ToList());
        }

        /// <summary>
        /// 获取ScheduledTaskCache任务缓存集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.ScheduledTaskCacheModel> GetScheduledTaskCaches()
        {
            return (List<DB.iOSModel.CalendarModel.ScheduledTaskCacheModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.ScheduledTaskCacheModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.ScheduledTaskCache>().ToList());
        }

        /// <summary>
        /// 获取闹钟集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.AlarmModel> GetAlarms(long calendaritem_owner_id)
        {
            return (List<DB.iOSModel.CalendarModel.AlarmModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.AlarmModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Alarm>()
                .Where("calendaritem_owner_id = @ownerId", new { ownerId = calendaritem_owner_id }).ToList());
        }

        /// <summary>
        /// 获取首选项集合
        /// </summary>
        public List<DB.iOSModel.CalendarModel.StoreModel> GetStores()
        {
            // Returns all Store rows unfiltered, in the same way as the other getters.
            return (List<DB.iOSModel.CalendarModel.StoreModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.CalendarModel.StoreModel>>(Db.Queryable<calriVio.DBv15.Entity.CalendarEntity.Store>().ToList());
        }
        #endregion



        #region 插入数据
        /// <summary>
        /// 插入单个日历
        /// </summary>
        public int Insert_Calendar(DB.iOSModel.CalendarModel.CalendarModel calendar)
        {
            // ExecuteCommand returns the number of rows written, so a successful single insert
            // returns 1, not the new row's id.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Calendar>(calendar)).ExecuteCommand();
        }
        /// <summary>
        /// 插入多个日历
        /// </summary>
        public int Insert_Calendars(List<DB.iOSModel.CalendarModel.CalendarModel> calendars)
        {
            // The whole list is converted at once and CycleInsert's int result is returned as is;
            // nothing is inserted row by row in this method.
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Calendar>>(calendars));
        }

        /// <summary>
        /// 插入单个 CalendarItems
        /// </summary>
        public int Insert_calendarItem(DB.iOSModel.CalendarModel.CalendarItemModel calendarItem)
        {
            // Returns an affected-row count from ExecuteCommand, like Insert_Calendar and
            // Insert_Category.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.CalendarItem>(calendarItem)).ExecuteCommand();
        }

        /// <summary>
        /// 插入多个 CalendarItems
        /// </summary>
        public int Insert_calendarItems(List<DB.iOSModel.CalendarModel.CalendarItemModel> calendarItems)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.CalendarItem>>(calendarItems));
        }
        /// <summary>
        /// 插入单个 类别
        /// </summary>
        public int Insert_Category(DB.iOSModel.CalendarModel.CategoryModel category)
        {
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Category>(category)).ExecuteCommand();
        }
        /// <summary>
        /// 插入多个类别
        /// </summary>
        public int Insert_Categorys(List<DB.iOSModel.CalendarModel.CategoryModel> categorys)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Category>>(categorys));
        }

        /// <summary>
        /// 插入单个 CategoryLink
        /// </summary>
        public int Insert_CategoryLink(DB.iOSModel.CalendarModel.CategoryLinkModel categoryLink)
        {
            // Unlike Insert_Calendar and Insert_Category, this uses ExecuteReturnIdentity, so the
            // value is the new row's auto-assigned id rather than a row count; a caller that keeps
            // the result must know which of the two it gets.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.CategoryLink>(categoryLink)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入多个 CategoryLink
        /// </summary>
        public int Insert_CategoryLinks(List<DB.iOSModel.CalendarModel.CategoryLinkModel> categoryLinks)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.CategoryLink>>(categoryLinks));
        }
        /// <summary>
        /// 插入单个Identity
        /// </summary>
        public int Insert_identity(DB.iOSModel.CalendarModel.IdentityModel identity)
        {
            // Row count, not id: a successful insert returns 1.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Identity>(identity)).ExecuteCommand();
        }
        /// <summary>
        /// 插入多个Identity
        /// </summary>
        public int Insert_identitys(List<DB.iOSModel.CalendarModel.IdentityModel> identitys)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Identity>>(identitys));
        }

        /// <summary>
        /// 插入单个 Store
        /// </summary>
        public int Insert_Store(DB.iOSModel.CalendarModel.StoreModel store)
        {
            // Returns the identity of the new Store row, for example 7 if SQLite assigns rowid 7.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Store>(store)).ExecuteReturnIdentity();
        }
        /// <summary>
        /// 插入多个 store
        /// </summary>
        public int Insert_Stores(List<DB.iOSModel.CalendarModel.StoreModel> stores)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Store>>(stores));
        }

        /// <summary>
        /// ScheduledTaskCache 单个任务
        /// </summary>
        public int Insert_ScheduledTaskCache(DB.iOSModel.CalendarModel.ScheduledTaskCacheModel scheduledTaskCache)
        {
            // Also returns the new row's identity rather than a count.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.ScheduledTaskCache>(scheduledTaskCache)).ExecuteReturnIdentity();
        }
        /// <summary>
        /// ScheduledTaskCache 前台 Queues  任务缓存
        /// </summary>
        public int Insert_ScheduledTaskCaches(List<DB.iOSModel.CalendarModel.ScheduledTaskCacheModel> scheduledTaskCaches)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.ScheduledTaskCache>>(scheduledTaskCaches));
        }

        /// <summary>
        /// Alarm闹钟
        /// </summary>
        public int Insert_Alarm(DB.iOSModel.CalendarModel.AlarmModel alarm)
        {
            // Identity result again, so the caller can use the returned id as the key of the new
            // alarm row.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Alarm>(alarm)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// Alarm
        /// </summary>
        public int Insert_Alarms(List<DB.iOSModel.CalendarModel.AlarmModel> alarms)
        {
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Alarm>>(alarms));
        }
        /// <summary>
        /// location 插入一个
        /// </summary>
        public int Insert_Location(DB.iOSModel.CalendarModel.LocationModel location)
        {
            // Returns the new Location row's identity.
            return Db.Insertable(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<calriVio.DBv15.Entity.CalendarEntity.Location>(location)).ExecuteReturnIdentity();
        }
        /// <summary>
        /// location  插入多个
        /// </summary>
        public int Insert_Locations(List<DB.iOSModel.CalendarModel.LocationModel> locations)
        {
            // List inserts all share CycleInsert's return value, whatever the single-row
            // counterpart returns.
            return CycleInsert(DB.DataAccessBase.Database.DbContext.ModelToiOSEntity<List<calriVio.DBv15.Entity.CalendarEntity.Location>>(locations));
        }

        #endregion

        /// <summary>
        /// An explicit interface member can't be named through this, so this.CheckPoint() binds to
        /// the CheckPoint that DbContext provides and does not call itself again.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

        /// <summary>
        /// Forwards to the inherited CreateTrigger in the same way.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CreateTrigger() 
        {
            this.CreateTrigger();
        }

        /// <summary>
        /// Forwards to the inherited ClearTrigger.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.ClearTrigger()
        {
            this.ClearTrigger();
        }

        /// <summary>
        /// Forwards to the inherited BeginTran; call it before a batch of inserts so that
        /// CommitTran or RollBackTrans has a transaction to end.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.BeginTran()
        {
            this.BeginTran();
        }

        /// <summary>
        /// Forwards to the inherited CommitTran, which ends the transaction opened by BeginTran.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CommitTran() 
        {
            this.CommitTran();
        }

        /// <summary>
        /// Forwards to the inherited RollBackTrans, the other way to end a transaction opened by
        /// BeginTran.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.RollBackTrans() 
        {
            this.RollBackTrans();
        }
    }
}
