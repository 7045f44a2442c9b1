/*
 * Gives the alarm database the shared DbContext behaviour and nothing table-specific: there are no
 * query or insert methods, only the path accessor and IDBBase members that forward to the context.
 */
namespace calriVio.DBv15.iOSDeviceDb.Alarms
{
    /// <summary>
    /// 闹钟
    /// </summary>
    public class AlarmDb : DB.DataAccessBase.Database.DbContext, Db.iOSDeviceDbService.IAlarm
    {
        /// <summary>
        /// 数据库构造
        /// </summary>
        /// <param name="dbPath"></param>
        public AlarmDb(string dbPath)
            : base(dbPath, true)
        { }

        /// <summary>
        /// 获取路径
        /// </summary>
        /// <returns></returns>
        public string GetPath()
        {
            // Returns DbPath as held by the DbContext base, which received dbPath from the
            // constructor.
            return DbPath;
        }

        /// <summary>
        /// Binds to DbContext's CheckPoint, since this explicit member can't be named through this.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

        /// <summary>
        /// Forwards to the ClearTable inherited from DbContext.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.ClearTable()
        {
            this.ClearTable();
        }

        void Db.iOSDeviceDbService.IDBBase.CreateTrigger()
        {
            this.CreateTrigger();
        }

        void Db.iOSDeviceDbService.IDBBase.ClearTrigger()
        {
            this.ClearTrigger();
        }

        void Db.iOSDeviceDbService.IDBBase.BeginTran()
        {
            this.BeginTran();
        }


        void Db.iOSDeviceDbService.IDBBase.CommitTran()
        {
            this.CommitTran();
        }


        void Db.iOSDeviceDbService.IDBBase.RollBackTrans()
        {
            this.RollBackTrans();
        }
    }
}
