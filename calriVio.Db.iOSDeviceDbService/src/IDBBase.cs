using System;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// What every backup database reader offers besides its tables: the trigger, checkpoint and
    /// transaction steps that a restore runs around its writes, and Dispose, which closes the file.
    /// </summary>
    public interface IDBBase : IDisposable
    {
        void CheckPoint();

        void ClearTable();

        void CreateTrigger();

        void ClearTrigger();

        void BeginTran();

        void CommitTran();

        void RollBackTrans();
    }
}
