/*
 * Reads and writes the browser history database: history_items, history_visits,
 * history_tombstones, metadata and sqlite_sequence. Getters load a whole table and map it to
 * models. Most list inserts convert the whole list and send it in one SqlSugar insert.
 * history_items is the exception: it goes through CycleInsert with id as key and a progress
 * callback. Single-row inserts for items, visits and tombstones leave id out so SQLite assigns it,
 * and they return that identity. ClearTable empties every table, and transactions, triggers and
 * checkpoints are passed to DbContext through IDBBase.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.SafariHistoryModel;
using calriVio.DBv12.Entity.SafariHistoryEntity;
using SqlSugar;
using System;
using System.Collections.Generic;

namespace calriVio.DBv12.iOSDeviceDb.SafariHistory
{
    public class SafariHistoryDb : DbContext, ISafariHistory
    {
        public SafariHistoryDb(string dbPath) : base(dbPath, true)
        {

        }

        /// <summary> 
        /// 清空所有表
        /// </summary>
        public void ClearTable()
        {
            // Triggers are cleared, but CreateTrigger is not called at the end, unlike the
            // voicemail ClearTable; a caller who needs the triggers back must call CreateTrigger
            // after this method.
            this.ClearTrigger();
            // With sqlite_sequence and the tables all emptied, AUTOINCREMENT ids in these tables
            // start again from 1.
            this.Db.Deleteable<sqlite_sequence>().ExecuteCommand();
            this.Db.Deleteable<history_items>().ExecuteCommand();
            this.Db.Deleteable<history_tombstones>().ExecuteCommand();
            this.Db.Deleteable<history_visits>().ExecuteCommand();
            this.Db.Deleteable<metadata>().ExecuteCommand();
        }

        ////////////////////////////////////////查询///////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// 获取Sqlite_sequence数据
        /// </summary>
        /// <returns></returns>
        public List<sqlite_sequenceModel> GetSqlite_sequences()
        {
            return iOSEntityToModel<List<sqlite_sequenceModel>>(Db.Queryable<sqlite_sequence>().ToList());
        }

        /// <summary>
        /// 获取History_Items数据
        /// </summary>
        /// <returns></returns>
        public List<history_itemsModel> GetHistoryItems()
        {
            return iOSEntityToModel<List<history_itemsModel>>(Db.Queryable<history_items>().ToList());
        }

        /// <summary>
        /// 获取History_Visits数据
        /// </summary>
        /// <returns></returns>
        public List<history_visitsModel> GetHistoryVisits()
        {
            return iOSEntityToModel<List<history_visitsModel>>(Db.Queryable<history_visits>().ToList());
        }

        /// <summary>
        /// 获取History_Tombstones数据
        /// </summary>
        /// <returns></returns>
        public List<history_tombstonesModel> GetHistorytombstones()
        {
            return iOSEntityToModel<List<history_tombstonesModel>>(Db.Queryable<history_tombstones>().ToList());
        }

        /// <summary>
        /// 获取Metadata数据
        /// </summary>
        /// <returns></returns>
        public List<metadataModel> GetMetaDatas()
        {
            return iOSEntityToModel<List<metadataModel>>(Db.Queryable<metadata>().ToList());
        }


        ////////////////////////////////////////插入///////////////////////////////////////////////////////////////////////////////


        /// <summary>
        /// 插入Sqlite_sequences
        /// </summary>
        /// <param name="sqlite_sequences"></param>
        /// <returns></returns>
        public long InsertSqlite_sequences(List<sqlite_sequenceModel> sqlite_sequences)
        {
           // The whole list is converted and written in one Insertable call with no progress
           // callback, and the identity SqlSugar reports for that call is returned.
           return this.Db.Insertable(ModelToiOSEntity<List<sqlite_sequence>>(sqlite_sequences)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入HistoryItem数据
        /// </summary>
        /// <param name="history_items"></param>
        /// <returns></returns>
        public long InsertHistoryItems(List<history_itemsModel> history_items, Action<long> action)
        {
            // Of the list inserts, only history_items goes through CycleInsert, with id as the key
            // selector and action as the progress callback.
            return CycleInsert<history_itemsModel, history_items>(history_items, i => i.id, action);
        }

        /// <summary>
        /// 插入History_Visits
        /// </summary>
        /// <param name="history_visits"></param>
        public long InsertHistoryVisits(List<history_visitsModel> history_visits)
        {
           // Visits are written as one batch, in the same way as sqlite_sequence above.
           return this.Db.Insertable(ModelToiOSEntity<List<history_visits>>(history_visits)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入History_Tombstones
        /// </summary>
        /// <param name="history_tombstones"></param>
        public long InsertHistorytombstones(List<history_tombstonesModel> history_tombstones)
        {
           return this.Db.Insertable(ModelToiOSEntity<List<history_tombstones>>(history_tombstones)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入Metadatas
        /// </summary>
        /// <param name="metadatas"></param>
        public long InsertMetaDatas(List<metadataModel> metadatas)
        {
           return this.Db.Insertable(ModelToiOSEntity<List<metadata>>(metadatas)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入HistoryItem数据
        /// </summary>
        /// <param name="history_item"></param>
        /// <returns></returns>
        public long InsertHistoryItem(history_itemsModel history_item)
        {
            // IgnoreColumns leaves id out of the INSERT, so SQLite assigns it and
            // ExecuteReturnIdentity returns it; for example, if id is the rowid column, the first
            // row inserted after ClearTable gets id 1 and 1 is returned.
            return this.Db.Insertable(ModelToiOSEntity<history_items>(history_item)).IgnoreColumns(i => i.id).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入History_Visits
        /// </summary>
        /// <param name="history_visit"></param>
        public long InsertHistoryVisit(history_visitsModel history_visit)
        {
            // Visits are written one row at a time with the same id handling as InsertHistoryItem.
            return this.Db.Insertable(ModelToiOSEntity<history_visits>(history_visit)).IgnoreColumns(i => i.id).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入History_Tombstone
        /// </summary>
        /// <param name="history_tombstone"></param>
        public long InsertHistorytombstone(history_tombstonesModel history_tombstone)
        {
            // Tombstones follow the same id handling, so any id already in the model is discarded.
            return this.Db.Insertable(ModelToiOSEntity<history_tombstones>(history_tombstone)).IgnoreColumns(i => i.id).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入Metadata
        /// </summary>
        /// <param name="metadata"></param>
         public long InsertMetaData(metadataModel metadata)
        {
            // No column is ignored here, so every mapped metadata column, key included, is written
            // as given.
            return this.Db.Insertable(ModelToiOSEntity<metadata>(metadata)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 更新Metadata
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public void UpdateMetadata(string key, long value)
        {
            // Every row whose key equals the argument gets the new value; a missing key changes
            // nothing and adds no row. Here value is a long, while the voicemail properties take a
            // string.
            this.Db.Updateable<metadata>().SetColumns(i => new metadata { value = value }).Where(i => i.key.Equals(key)).ExecuteCommand();
        }


        #region IDBBase 接口实现
        /// <summary>
        /// Each IDBBase member calls the public DbContext method of the same name, and the public
        /// ClearTable above serves the interface directly.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

 
        void IDBBase.CreateTrigger()
        {
            this.CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            this.ClearTrigger();
        }

        void IDBBase.BeginTran()
        {
            this.BeginTran();
        }

        void IDBBase.CommitTran()
        {
            this.CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            this.RollBackTrans();
        }
        #endregion
    }
}
