/*
 * Reads, writes and clears the voicemail table and the _SqliteDatabaseProperties key/value table
 * of a copied voicemail database, converting between model objects and table entities with
 * iOSEntityToModel and ModelToiOSEntity. Bulk inserts go through CycleInsert, and single rows go
 * straight to SqlSugar. Trigger, checkpoint and transaction calls are explicit IDBBase
 * implementations that forward to DbContext. ClearTable drops the triggers before deleting rows
 * and recreates them afterwards, so no trigger fires while the tables are being emptied.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.VoiceMail;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DBv15.Entity.VoicemailEntity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv15.iOSDeviceDb.VoiceMail
{
    public class VoiceMailDb : DbContext, IVoiceMail
    {

        public VoiceMailDb(string dbPath) : base(dbPath ,true)
        {
         
        }

        /// <summary>
        /// The order matters: triggers are removed first so the two deletes run without trigger
        /// side effects, then recreated so later inserts behave as usual. If a delete throws,
        /// CreateTrigger is never reached and the triggers stay removed.
        /// </summary>
        public void ClearTable()
        {
            ClearTrigger();
            Db.Deleteable<_SqliteDatabaseProperties>().ExecuteCommand();
            Db.Deleteable<voicemail>().ExecuteCommand();
            CreateTrigger();
        }

        public List<voicemailModel> GetVoiceMail()
        {
            return iOSEntityToModel<List<voicemailModel>>(Db.Queryable<voicemail>().ToList());
        }

        public List<sqlite_sequenceModel> GetSqlite_Sequence()
        {
            return null;
        }

        public List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties()
        {
            return iOSEntityToModel<List<_SqliteDatabasePropertiesModel>>(Db.Queryable<_SqliteDatabaseProperties>().ToList());
        }

        /// <summary>
        /// Hands the list to CycleInsert with ROWID as the key selector, passes countEvent through
        /// unchanged and returns CycleInsert's result as it is.
        /// </summary>
        public long InsertVoiceMails(List<voicemailModel> voicemails, Action<long> countEvent)
        {
            return CycleInsert<voicemailModel, voicemail>(voicemails, i => i.ROWID, countEvent);
        }

        /// <summary>
        /// Converts the model to a voicemail entity, inserts it as one row and returns the identity
        /// that SqlSugar reports for it.
        /// </summary>
        public long InsertVoiceMail(voicemailModel voicemail)
        {
            return Db.Insertable(ModelToiOSEntity<voicemail>(voicemail)).ExecuteReturnIdentity();
        }

        public long InsertSqlite_Sequence(List<sqlite_sequenceModel> sqlite_sequences)
        {
            return 0;
        }

        public void Insert_SqliteDatabaseProperties(List<_SqliteDatabasePropertiesModel> _SqliteDatabaseProperties)
        {
            // Passes neither a key selector nor a progress callback, and discards the value
            // CycleInsert returns.
            CycleInsert<_SqliteDatabasePropertiesModel, _SqliteDatabaseProperties>(_SqliteDatabaseProperties, null, null);
        }

        /// <summary>
        /// Sets only the value column, on rows whose key equals the given key; if no row has that
        /// key, nothing is changed and no row is added.
        /// </summary>
        public void Update_SqliteProperties(string key, string value)
        {
            Db.Updateable<_SqliteDatabaseProperties>()
                .SetColumns(it => new _SqliteDatabaseProperties() { value = value })
                .Where(it => it.key.Equals(key))
                .ExecuteCommand();
        }

        /// <summary>
        /// The model is converted to an entity and SqlSugar deletes by that entity, so the model
        /// must carry the key of the row to remove.
        /// </summary>
        public void DeleteVoicemail(voicemailModel exist)
        {
            Db.Deleteable(ModelToiOSEntity<voicemail>(exist)).ExecuteCommand();
        }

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
