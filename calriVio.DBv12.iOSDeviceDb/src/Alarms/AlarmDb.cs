/*
 * Exposes the alarm database file through IAlarm and IDBBase. The constructor passes the path on
 * to DbContext, and GetPath returns the inherited DbPath. Each IDBBase member forwards to the
 * DbContext method of the same name.
 */
#region Using Directives

using calriVio.DB.DataAccessBase.Database;
using calriVio.Db.iOSDeviceDbService;
using SqlSugar;

#endregion

namespace calriVio.DBv12.iOSDeviceDb.Alarms
{
  /// <summary>
  /// Alarms Database
  /// </summary>
  public class AlarmDb : DbContext, IAlarm, IDBBase
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the AlarmDb class.
    /// </summary>
    /// <param name="dbPath"></param>
    public AlarmDb(string dbPath) : base(dbPath, true)
    {
    }

    /// <summary>
    ///  get db path  
    /// </summary>
    /// <returns></returns>
    public string GetPath()
    {
      return DbPath;
    }

    #endregion

    #region IDBBASE

    /// <summary>
    /// These explicit implementations can only be called through an IDBBase reference, and "base."
    /// sends each call to DbContext.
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

    /// <summary>
    /// Call BeginTran before CommitTran or RollBackTrans, which close the transaction it opens.
    /// </summary>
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

    #endregion
  }
}
