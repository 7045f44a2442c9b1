/*
 * Reads and writes the Safari history tables of a copied database: history_items, history_visits,
 * history_tombstones and metadata. Each getter loads a whole table and maps it to model objects
 * with iOSEntityToModel. Inserts convert models with ModelToiOSEntity and come in three forms:
 * CycleInsert with a progress callback for items, whole-list inserts for visits, tombstones and
 * metadata, and single-row inserts. UpdateMetadata changes one metadata value by key. Trigger,
 * checkpoint and transaction calls are explicit IDBBase implementations that forward to DbContext.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.SafariHistoryModel;
using calriVio.Db.iOSDeviceDbService;
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.DBv15.Entity.SafariHistoryEntity;

namespace calriVio.DBv15.iOSDeviceDb.SafariHistory
{
    public class SafariHistoryDb:DbContext, ISafariHistory
    {
        public SafariHistoryDb(string dbPath) : base(dbPath,true)
        {
         
        }

        /// <summary>
        /// Triggers are cleared first so the four deletes run without trigger side effects.
        /// CreateTrigger is not called here, so triggers stay removed until the caller restores
        /// them.
        /// </summary>
        public void ClearTable()
        {
            ClearTrigger();
            Db.Deleteable<history_items>().ExecuteCommand();
            Db.Deleteable<history_tombstones>().ExecuteCommand();
            Db.Deleteable<history_visits>().ExecuteCommand();
            Db.Deleteable<metadata>().ExecuteCommand();
        }

        public List<sqlite_sequenceModel> GetSqlite_sequences()
        {
            return null;
        }

        public List<history_itemsModel> GetHistoryItems()
        {
            return iOSEntityToModel<List<history_itemsModel>>(Db.Queryable<history_items>().ToList());
        }

        public List<history_visitsModel> GetHistoryVisits()
        {
            return iOSEntityToModel<List<history_visitsModel>>(Db.Queryable<history_visits>().ToList());
        }

        public List<history_tombstonesModel> GetHistorytombstones()
        {
            return iOSEntityToModel<List<history_tombstonesModel>>(Db.Queryable<history_tombstones>().ToList());
        }

        public List<metadataModel> GetMetaDatas()
        {
            return iOSEntityToModel<List<metadataModel>>(Db.Queryable<metadata>().ToList());
        }

        public long InsertSqlite_sequences(List<sqlite_sequenceModel> sqlite_sequences)
        {
            return 0;
        }

        /// <summary>
        /// Hands the list to CycleInsert with id as the key selector and passes the progress action
        /// through; the return value is CycleInsert's.
        /// </summary>
        public long InsertHistoryItems(List<history_itemsModel> history_items, Action<long> action)
        {
            return CycleInsert<history_itemsModel, history_items>(history_items,i => i.id,action);
        }

        /// <summary>
        /// The whole converted list goes to a single Insertable call, and the returned value is
        /// whatever ExecuteReturnIdentity reports for that list rather than a per-row id.
        /// </summary>
        public long InsertHistoryVisits(List<history_visitsModel> history_visits)
        {
            return Db.Insertable((ModelToiOSEntity<List<history_visits>>(history_visits))).ExecuteReturnIdentity();
        }

        public long InsertHistorytombstones(List<history_tombstonesModel> history_tombstones)
        {
            return Db.Insertable((ModelToiOSEntity<List<history_tombstones>>(history_tombstones))).ExecuteReturnIdentity();
        }

        public long InsertMetaDatas(List<metadataModel> metadatas)
        {
            return Db.Insertable((ModelToiOSEntity<List<metadata>>(metadatas))).ExecuteReturnIdentity();
        }

        /// <summary>
        /// The id column is left out of the INSERT so the database assigns it, and the returned
        /// identity is that new id. Any id set on the model is ignored.
        /// </summary>
        public long InsertHistoryItem(history_itemsModel history_item)
        {
            return Db.Insertable(ModelToiOSEntity <history_items>(history_item)).IgnoreColumns(i => i.id).ExecuteReturnIdentity();
        }

        public long InsertHistoryVisit(history_visitsModel history_visit)
        {
            return Db.Insertable(ModelToiOSEntity<history_visits>(history_visit)).IgnoreColumns(i=>i.id).ExecuteReturnIdentity();
        }

        public long InsertHistorytombstone(history_tombstonesModel history_tombstone)
        {
            return Db.Insertable(ModelToiOSEntity<history_tombstones>(history_tombstone)).IgnoreColumns(i=>i.id).ExecuteReturnIdentity();
        }

        /// <summary>
        /// Unlike the other single-row inserts, no column is ignored, so every field of the model,
        /// key included, is written as given.
        /// </summary>
        public long InsertMetaData(metadataModel metadata)
        {
            return Db.Insertable(ModelToiOSEntity<metadata>(metadata)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// Only the value column changes, on rows whose key matches; an unknown key updates no row
        /// and adds none.
        /// </summary>
        public void UpdateMetadata(string key, long value)
        {
            Db.Updateable<metadata>()
                .SetColumns(i => new metadata() { value = value })
                .Where(i => i.key.Equals(key))
                .ExecuteCommand();
        }


        /// <summary>
        /// Called only through an IDBBase reference; it forwards to DbContext's checkpoint.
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
