/*
 * Reads and writes the voicemail database: the voicemail table, sqlite_sequence and
 * _SqliteDatabaseProperties. Getters load a whole table and map its entities to models with
 * iOSEntityToModel. Inserts either convert single models with ModelToiOSEntity or hand lists to
 * CycleInsert, which takes an optional key selector and progress callback. ClearTable puts its
 * deletes between ClearTrigger and CreateTrigger. Checkpoints and transactions are passed to
 * DbContext through the IDBBase members.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.VoiceMail;
using calriVio.DBv12.Entity.VoiceMailEntity;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace calriVio.DBv12.iOSDeviceDb.VoiceMail
{
    public class VoiceMailDb : DbContext, IVoiceMail
    {
        public VoiceMailDb(string dbPath) : base(dbPath, true)
        {

        }

        /// <summary>
        /// 删除所有表和表的数据(删除表的触发器部分)
        /// </summary>
        public void ClearTable()
        {
            // ClearTrigger runs before any delete and CreateTrigger after the last one; if one of
            // the deletes throws, CreateTrigger is never reached.
            this.ClearTrigger();
            this.Db.Deleteable<_SqliteDatabaseProperties>().ExecuteCommand();
            this.Db.Deleteable<voicemail>().ExecuteCommand();
            // Once sqlite_sequence is empty, SQLite keeps no last-used values for AUTOINCREMENT
            // tables, so new ids in an emptied table start again from 1.
            this.Db.Deleteable<sqlite_sequence>().ExecuteCommand();
            this.CreateTrigger();
        }

        /// <summary>
        /// 获取voicemails数据
        /// </summary>
        /// <returns></returns>
        public List<voicemailModel> GetVoiceMail()
        {
            return iOSEntityToModel<List<voicemailModel>>(Db.Queryable<voicemail>().ToList());
        }

        /// <summary>
        /// 获取sqlite_sequence数据
        /// </summary>
        /// <returns></returns>
        public List<sqlite_sequenceModel> GetSqlite_Sequence()
        {
            return iOSEntityToModel<List<sqlite_sequenceModel>>(Db.Queryable<sqlite_sequence>().ToList());
        }

        /// <summary>
        /// 获取Sqlite_DatabaseProperties属性
        /// </summary>
        /// <returns></returns>
        public List<_SqliteDatabasePropertiesModel> Get_SqliteDatabaseProperties()
        {
            return iOSEntityToModel<List<_SqliteDatabasePropertiesModel>>(Db.Queryable<_SqliteDatabaseProperties>().ToList());
        }

        /// <summary>
        /// 插入voicemails
        /// </summary>
        /// <param name="voicemails"></param>
        public long InsertVoiceMails(List<voicemailModel> voicemails,Action<long> countEvent)
        {
           // ROWID is the key selector and countEvent the progress callback passed to CycleInsert;
           // its result is returned unchanged.
           return CycleInsert<voicemailModel, voicemail>(voicemails, i => i.ROWID, countEvent);
        }

        /// <summary>
        /// 插入voicemail
        /// </summary>
        /// <param name="voicemail"></param>
        /// <returns></returns>
        public long InsertVoiceMail(voicemailModel voicemail)
        {
            // The single model is converted to an entity, and the identity SQLite gives the new
            // row is returned, widened to long.
            return Db.Insertable(ModelToiOSEntity<voicemail>(voicemail)).ExecuteReturnIdentity();
        }

        /// <summary>
        /// 插入sqlite_sequence
        /// </summary>
        /// <param name="sqlite_sequences"></param>
        /// <returns></returns>
        public long InsertSqlite_Sequence(List<sqlite_sequenceModel> sqlite_sequences)
        {
            // Rows in sqlite_sequence are keyed by table name, so name is the selector here; no
            // progress callback is passed.
            return CycleInsert<sqlite_sequenceModel, sqlite_sequence>(sqlite_sequences, i => i.name);
        }

        /// <summary>
        /// 插入Sqlite_DatabaseProperties
        /// </summary>
        /// <param name="_SqliteDatabaseProperties"></param>
        public void Insert_SqliteDatabaseProperties(List<_SqliteDatabasePropertiesModel> _SqliteDatabaseProperties)
        {
            // Neither a key selector nor a callback is given, and the result of CycleInsert is
            // discarded.
            CycleInsert<_SqliteDatabasePropertiesModel, _SqliteDatabaseProperties>(_SqliteDatabaseProperties);
        }

        /// <summary>
        /// 更新Sqlite_DatabaseProperties
        /// </summary>
        /// <param name="key">要更新的Key</param>
        /// <param name="value"></param>
        public void Update_SqliteProperties(string key, string value)
        {
            // Every row whose key equals the argument gets the new value; if no row matches,
            // nothing changes and no row is added.
            Db.Updateable<_SqliteDatabaseProperties>()
                .SetColumns(it => new _SqliteDatabaseProperties { value = value }).
                Where(it => it.key.Equals(key)).
                ExecuteCommand();
        }

        /// <summary>
        /// 删除voicemail
        /// </summary>
        /// <param name="exist"></param>
        public void DeleteVoicemail(voicemailModel exist)
        {
           // SqlSugar finds the row to delete through the converted entity's primary key, so the
           // model's key fields must be set.
           Db.Deleteable(ModelToiOSEntity<voicemail>(exist)).ExecuteCommand();
        }


        #region IDBBase 接口实现
        /// <summary>
        /// The public ClearTable above already serves IDBBase.ClearTable directly, so only the
        /// other members are forwarded here.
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
