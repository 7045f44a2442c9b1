/*
 * Reads voice-memo recordings from the copied database: each query loads every row of one table,
 * ZRECORDING or ZCLOUDRECORDING, and maps it through iOSEntityToModel into a ZRECORDINGModel list.
 * The IDBBase members are explicit interface implementations that forward to DbContext, so they
 * can only be called through an IDBBase reference.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.VoiceMemosModel;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DBv15.Entity.VoiceMemosEntity;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv15.iOSDeviceDb.VoiceMemo
{
    public class VoiceMemoDb:DbContext, IVoiceMemos
    {
        public VoiceMemoDb(string dbPath) : base(dbPath, true)
        {
         
        }

        /// <summary>
        /// Cloud rows are mapped into the same ZRECORDINGModel type as local ones, so the caller
        /// must keep track of which method each list came from.
        /// </summary>
        public List<ZRECORDINGModel> GetCloudZRECORD()
        {
            return iOSEntityToModel<List<ZRECORDINGModel>>(Db.Queryable<ZCLOUDRECORDING>().ToList());
        }

        public List<ZRECORDINGModel> GetZRECORD()
        {
            return iOSEntityToModel<List<ZRECORDINGModel>>(Db.Queryable<ZRECORDING>().ToList());
        }

        void IDBBase.CheckPoint()
        {
            base.CheckPoint();
        }

        void IDBBase.ClearTable()
        {
            base.ClearTable();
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
