/*
 * Opens a database file through DbContext and exposes its path plus IDBBase maintenance and
 * transaction calls, each forwarded unchanged to the same-named base method.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel;
using SqlSugar;

namespace calriVio.DBv10.iOSDeviceDb.Alarms
{
    public class AlarmDb : DbContext, IAlarm, IDBBase
    {
        /// <summary>
        /// The base also receives a fixed true flag; GetPath reads back the base's DbPath.
        /// </summary>
        public AlarmDb(string dbPath) : base(dbPath, true)
        {
        }

        public string GetPath()
        {
            return DbPath;
        }

        /// <summary>
        /// Explicit implementations, so these are callable only through an IDBBase reference.
        /// </summary>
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
