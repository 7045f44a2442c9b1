/*
 * Reads voice memo recordings from a SQLite database and converts both the cloud recording table
 * and the local recording table into the same ZRECORDINGModel list. Connection handling,
 * checkpoints, table clearing, triggers and transactions come from the base DbContext, and the
 * IDBBase members only pass these calls to the base methods of the same name.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.VoiceMemosModel;
using calriVio.DBv12.Entity.VoiceMemosEntity;
using System.Collections.Generic;

namespace calriVio.DBv12.iOSDeviceDb.VoiceMemo
{
    public class VoiceMemoDb : DbContext, IVoiceMemos
    {
        public VoiceMemoDb(string dbPath) : base(dbPath, true)
        {
        }

        /// <summary>
        /// Cloud rows become the same model type as local rows, so once converted a caller cannot
        /// tell them apart by type.
        /// </summary>
        public List<ZRECORDINGModel> GetCloudZRECORD()
        {
            return iOSEntityToModel<List<ZRECORDINGModel>>(Db.Queryable<ZCLOUDRECORDING>().ToList());
        }

        public List<ZRECORDINGModel> GetZRECORD()
        {
            return iOSEntityToModel<List<ZRECORDINGModel>>(Db.Queryable<ZRECORDING>().ToList());
        }

        #region IDBBase 接口实现
        void IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

        void IDBBase.ClearTable()
        {
            this.ClearTable();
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
