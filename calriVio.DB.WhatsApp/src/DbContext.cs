/*
 * Opens a SQLite file through SqlSugar, always with a main client and, only when the context is
 * writable, with a second client for table creation. ClearTrigger saves every trigger's name and
 * CREATE text from sqlite_master and drops it. CreateTrigger later replays the saved text and
 * forgets it, so writes made between the two calls run without those triggers. Transaction,
 * checkpoint and dispose calls go to the main client, which CycleInsert also uses.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SqlSugar;

namespace calriVio.DB.WhatsApp
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class DbContext : IDisposable
    {
        public SqlSugarClient Db;
        /// <summary>
        /// Null when read-only; otherwise a client on the same file whose keys come from entity
        /// attributes.
        /// </summary>
        public SqlSugarClient DbCreate;
        /// <summary>
        /// The path as passed in, without the DataSource= prefix used for connecting.
        /// </summary>
        public string DbPath;

        /// <summary>
        /// Set by ClearTrigger and reset by CreateTrigger, so a second ClearTrigger before the
        /// restore returns at once without querying or dropping anything.
        /// </summary>
        bool isClearTrigger;
        public List<string> AttachmentFiles;
        protected Dictionary<string, string> _triggerDic = new Dictionary<string, string>();
      
        /// <summary>
        /// 构建数据库连接对象
        /// </summary>
        /// <param name="dbPath">数据库路径</param>
        /// <param name="isReadOnly">是否只读</param>
        public DbContext(string dbPath, bool isReadOnly = true)
        {
            try
            {
                DbPath = dbPath;
                dbPath = "DataSource=" + dbPath;
                Db = new SqlSugarClient(new ConnectionConfig
                {
                    ConnectionString = dbPath,
                    DbType = SqlSugar.DbType.Sqlite,
                    IsAutoCloseConnection = true,
                    InitKeyType = InitKeyType.SystemTable,
                     AopEvents = new AopEvents()
                    {
                        OnLogExecuting = (sql, p) =>
                        {
                        }
                    }
                });

                if(!isReadOnly)
                {
                    DbCreate = new SqlSugarClient(new ConnectionConfig
                    {
                        ConnectionString = dbPath,
                        DbType = SqlSugar.DbType.Sqlite,
                        IsAutoCloseConnection = true,
                        InitKeyType = InitKeyType.Attribute,
                        AopEvents = new AopEvents()
                        {
                            OnLogExecuting = (sql, p) =>
                            {
                            }
                        }
                    });
                } 
                
            }
            catch (Exception ex)
            { 
                // A failure here is only traced, leaving Db or DbCreate null; only the transaction
                // and dispose methods guard Db with ?. before using it.
                System.Diagnostics.Trace.TraceError(ex.Message);
            }
        }

        public void ClearTable()
        {
        }

        /// <summary>
        /// 清除trigger
        /// </summary>
        public void ClearTrigger()
        {
            if (isClearTrigger)
            {
                return;
            }
            isClearTrigger = true;
            using (IDataReader reader = Db.Ado.GetDataReader("SELECT name,sql FROM sqlite_master where type = 'trigger'"))
            {
                if (reader != null)
                    while (reader.Read())
                    {
                        // Keyed by name, so a repeated name keeps its last text.
                        _triggerDic[reader["name"].ToString()] = reader["sql"].ToString();
                    }
            }
            if (_triggerDic.Count > 0)
            {
                foreach (var item in _triggerDic.Keys)
                {
                    try
                    {
                        // A drop that fails is logged and skipped, but its text stays saved, so
                        // CreateTrigger still replays it.
                        Db.Ado.GetInt("DROP TRIGGER " + item);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceInformation(ex.ToString());
                    }
                }
            }
        }


        /// <summary>
        /// Inserts each item on its own inside one transaction and returns the summed affected
        /// rows, so three one-row inserts give 3.
        /// </summary>
        protected int CycleInsert<T>(List<T> list) where T : class, new()
        {
            Db.BeginTran();
            int ret = 0;
            foreach (var item in list)
            {
                ret += Db.Insertable(item).ExecuteCommand();
            }
            Db.CommitTran();
            return ret;
        }

        /// <summary>
        /// 将WAL 日志写入数据库
        /// </summary>
        public void CheckPoint()
        {
            // Copies write-ahead log pages back into the main database file.
            Db.Ado.GetScalar("pragma wal_checkpoint ");
        }

        /// <summary>
        /// 事务开始
        /// </summary>
        public void BeginTran()
        {
            Db?.BeginTran();
        }

        /// <summary>
        /// 创建trigger
        /// </summary>
        public void CreateTrigger()
        {
            isClearTrigger = false;
            if (_triggerDic.Count > 0)
            {
                foreach (var item in _triggerDic.Values)
                {
                    try
                    {
                        Db.Ado.GetInt(item);
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceInformation(ex.ToString());
                    }
                }
                // Emptying the map makes a second CreateTrigger do nothing until ClearTrigger
                // saves triggers again.
                _triggerDic.Clear();
            }
        }
        public void CommitTran()
        {
            Db?.CommitTran();
        }

        public void RollBackTrans()
        {
            Db?.RollbackTran();
        }
        /// <summary>
        /// 数据库关闭
        /// </summary>
        public void Dispose()
        {
            Db?.Close();
            Db?.Dispose();
        }
    }
}
