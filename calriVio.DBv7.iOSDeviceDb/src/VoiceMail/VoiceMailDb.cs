/*
 * Wraps the voicemail SQLite database by reading the voicemail and _SqliteDatabaseProperties
 * tables into shared models, writing models back as entity rows, and emptying both tables. Reads
 * go through Db.Queryable and iOSEntityToModel. Bulk inserts go through CycleInsert, and single
 * inserts go through ModelToiOSEntity and Db.Insertable. ClearTable places its deletes between
 * ClearTrigger and CreateTrigger, so callers that clear before a restore get that pairing without
 * having to order it themselves.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.VoiceMail;
// iOS 7 keeps the voicemail tables of iOS 8.
using calriVio.DBv8.Entity.VoicemailEntity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace calriVio.DBv7.iOSDeviceDb.VoiceMail
{
    /// <summary>
    /// 录音
    /// </summary>
    public class VoiceMailDb : DbContext, IVoiceMail
    {
        public VoiceMailDb(string dbPath)
            : base(dbPath, true)
        { }

        /// <summary>
        /// 清空表
        /// </summary>
        public void ClearTable()
        {
            // ClearTrigger runs before either delete and CreateTrigger only after both, so both
            // deletes execute between the two calls.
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
        /// 添加录音
        /// </summary>
        /// <param name="voicemails">录音集合</param>
        /// <returns></returns>
        public long InsertVoiceMails(List<voicemailModel> voicemails, Action<long> countEvent)
        {
            // ROWID is passed as the key selector, and countEvent is handed through unchanged to
            // CycleInsert.
            return CycleInsert<voicemailModel, voicemail>(voicemails, x => x.ROWID, countEvent);
        }

        public long InsertVoiceMail(voicemailModel voicemail)
        {
            // The model is first converted to a voicemail entity, and the value returned is the
            // identity SQLite assigned to the inserted row.
            return Db.Insertable<voicemail>(ModelToiOSEntity<voicemail>(voicemail)).ExecuteReturnIdentity();
        }

        public long InsertSqlite_Sequence(List<sqlite_sequenceModel> sqlite_sequences)
        {
            return 0;
        }

        public void Insert_SqliteDatabaseProperties(List<_SqliteDatabasePropertiesModel> _SqliteDatabaseProperties)
        {
            // Unlike InsertVoiceMails, this call passes no key selector and no count callback.
            CycleInsert<_SqliteDatabasePropertiesModel, _SqliteDatabaseProperties>(_SqliteDatabaseProperties, null, null);
        }

        public void Update_SqliteProperties(string key, string value)
        {
            // Sets value on every row whose key matches; when no row matches, nothing is changed
            // and no row is inserted.
            Db.Updateable<_SqliteDatabaseProperties>().SetColumns(it => new _SqliteDatabaseProperties() { value = value }).Where(it => it.key.Equals(key)).ExecuteCommand();//区分大小写
        }

        public void DeleteVoicemail(voicemailModel exist)
        {
            throw new NotSupportedException();
        }
    }
}
