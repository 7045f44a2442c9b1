/*
 * Wraps a SqlSugar SQLite client around one database file and adds helpers for trigger handling,
 * write-ahead log checkpoints, transactions and model-to-record mapping. The constructor chooses
 * how table keys are learned: from entity attributes for a new file, or from the database's own
 * schema for an existing one. Triggers are read into a shared name-to-SQL dictionary and dropped
 * before bulk writes. CreateTrigger then replays that SQL and empties the dictionary, so the drop
 * and restore calls go in that order. Batch inserts map app models to entities through
 * AutoMapperManager and run every insert inside one transaction.
 */
using calriVio.DB.Mapper;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq.Expressions;

namespace calriVio.DB.DataAccessBase.Database
{
    public class DbContext : IDisposable
    {
        public SqlSugarClient Db;
        public string DbPath;

        /// <summary>
        /// Set by ClearTrigger and reset by CreateTrigger, so triggers are read and dropped at most
        /// once between two restores.
        /// </summary>
        private bool isClearTrigger;

        #region 外部表
        public List<string> AttachmentFiles;
        #endregion
        /// <summary>
        /// Maps each trigger name to its CREATE statement as stored in sqlite_master; a repeated
        /// name overwrites the earlier entry.
        /// </summary>
        protected Dictionary<string, string> _triggerDic = new Dictionary<string, string>();
        /// <summary>
        /// With isReadOnly true the file must already exist. Any exception is traced and swallowed,
        /// so Db can stay null; the transaction methods and Dispose use null-conditional calls for
        /// that case.
        /// </summary>
        public DbContext(string dbPath,bool isReadOnly = true)
        {
           try
            {
                this.DbPath = dbPath;
                // DbPath keeps the raw path for File.Exists, while the local becomes the
                // connection string, e.g. C:\a.db becomes DataSource=C:\a.db.
                dbPath = "DataSource=" + dbPath;
                if (!File.Exists(DbPath))
                {
                    if (isReadOnly) throw new FileNotFoundException();
                    // A new file has no schema yet, so keys come from attributes on the entity
                    // classes.
                    Db = new SqlSugarClient(new ConnectionConfig
                    {
                        ConnectionString = dbPath,
                        DbType = SqlSugar.DbType.Sqlite,
                        IsAutoCloseConnection = true,
                        InitKeyType = InitKeyType.Attribute,
                        AopEvents = new AopEvents
                        {
                            OnLogExecuting = (sql, p) =>
                            {
                                return;
                            }
                        }
                    });
                }
                else
                {
                    // An existing file is read with InitKeyType.SystemTable, so primary keys come
                    // from the database's own table definitions.
                    Db = new SqlSugarClient(new ConnectionConfig
                    {
                        ConnectionString = dbPath,
                         DbType = SqlSugar.DbType.Sqlite,
                        IsAutoCloseConnection = true,
                        InitKeyType = InitKeyType.SystemTable,
                        AopEvents = new AopEvents
                        {
                            OnLogExecuting = (sql, p) =>
                            {
                                return;
                            }
                        }
                    });

                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
            } 
        }

        public void ClearTable()
        {
        }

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
                {
                    while (reader.Read())
                    {
                        _triggerDic[reader["name"].ToString()] = reader["sql"].ToString();
                    }
                }
            }

            if (_triggerDic.Count > 0)
            {
                foreach (var item in _triggerDic.Keys)
                {
                    try
                    {
                        // The name is wrapped in double quotes with embedded quotes doubled, so
                        // a"b becomes "a""b". A failure on one trigger is traced and skipped, so
                        // the remaining triggers are still dropped.
                        Db.Ado.GetInt("DROP TRIGGER \"" + item.Replace("\"", "\"\"") + "\"");
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceInformation(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 合并 -wal 文件 
        /// </summary>
        public void CheckPoint() {
            // Copies pages from the -wal file back into the main database file.
            Db.Ado.GetScalar("pragma wal_checkpoint ");
        }

        /// <summary>
        /// Runs the same read-and-drop as ClearTrigger but neither checks nor sets isClearTrigger,
        /// so it acts on every call. Its entries go into the same dictionary that CreateTrigger
        /// replays.
        /// </summary>
        public void GetDateTime()
        {
                using (IDataReader reader = Db.Ado.GetDataReader("SELECT name,sql FROM sqlite_master where type = 'trigger'"))
                {
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            _triggerDic[reader["name"].ToString()] = reader["sql"].ToString();
                        }
                    }
                }
        
            if (_triggerDic.Count > 0)
            {
                foreach (var item in _triggerDic.Keys)
                {
                    try
                    {
                        Db.Ado.GetInt("DROP TRIGGER \"" + item.Replace("\"", "\"\"") + "\"");
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceInformation(ex.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Replays each saved CREATE statement and traces any single failure, so the rest still
        /// run. The dictionary is cleared only after replay, so a later ClearTrigger starts empty.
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

                _triggerDic.Clear();
            }
        }

        public int GetLastInsertRowID()
        {
            return Db.Ado.GetInt("select LAST_INSERT_ROWID()");
        }
        /// <summary>
        /// Maps one model to entity E, inserts it and returns the new identity; func names columns
        /// to leave out of the INSERT.
        /// </summary>
        protected long InsertDb<T, E>(T column, Expression<Func<E, object>> func = null) where E : class, new()
        {
            if (func == null)
            {
                return Db.Insertable(ModelToiOSEntity<E>(column)).ExecuteReturnIdentity();
            }

            return Db.Insertable(ModelToiOSEntity<E>(column)).IgnoreColumns(func).ExecuteReturnIdentity();
        }

        /// <summary>
        /// Maps the whole list in one call, then inserts row by row inside one transaction,
        /// reporting 1-based progress before each insert. It returns -1 for a null list and 0 for
        /// an empty one, otherwise the last row's identity. For example, three items report 1, 2, 3
        /// and return the third row's id.
        /// </summary>
        protected long CycleInsert<T, E>(List<T> chats, Expression<Func<E, object>> func = null, Action<long> countEvent = null) where E : class, new() 
        {
            if (chats == null)
            {
                return -1;
            }
           List<E> entityList  = ModelToiOSEntity<List<E>>(chats);
            Db.BeginTran();
            long id = entityList.Count;
            long count = 0;
            try
            {
            foreach (var item in entityList)
            {
                count++;
                if (countEvent != null)
                {
                    countEvent(count);
                }

                if (func != null)
                {
                    id = Db.Insertable(item).IgnoreColumns(func).ExecuteReturnIdentity();
                }
                else
                {
                    id =Db.Insertable(item).IgnoreColumns(false,true).ExecuteReturnIdentity();
                }
            }
            Db.CommitTran();
            }
            catch
            {
                Db.RollbackTran();
                throw;
            }

            return id;
        }

        /// <summary>
        /// Inserts ready-made entities without mapping, all in one transaction. It returns 0
        /// because id is never reassigned.
        /// </summary>
        protected int CycleInsert<T>(List<T> list) where T : class,new()
        {

            Db.BeginTran();
            int id = 0;
            try
            {
                foreach (var item in list)
                {
                    Db.Insertable(item).ExecuteCommand();
                }
                Db.CommitTran();
            }
            catch
            {
                Db.RollbackTran();
                throw;
            }

            return id;
        }
        /// <summary>
        /// Maps a stored entity back to a model type; a mapping error is traced and then rethrown
        /// unchanged.
        /// </summary>
        public static U iOSEntityToModel<U>(object entity) where U : class
        {
            try
            {
                return AutoMapperManager.Instance.Mapper<U>(entity);
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.ToString());
                throw;
            }
        }

        public void BeginTran()
        {
            Db?.BeginTran();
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
        /// Has no catch, unlike iOSEntityToModel, so mapping errors reach the caller untraced.
        /// </summary>
        public static T ModelToiOSEntity<T>(object model) where T:class
        {
            return AutoMapperManager.Instance.Mapper<T>(model);
        }
        /// <summary>
        /// Closes before disposing; null-conditional calls cover a constructor that failed before
        /// Db was set.
        /// </summary>
        public void Dispose()
        {
            Db?.Close();
            Db?.Dispose();
        }

        /// <summary>
        /// Gives SqlSugar's per-entity SimpleClient operations over whichever client is passed in.
        /// </summary>
        public class DbSet<T> : SimpleClient<T> where T : class, new()
        {
            public DbSet(ISqlSugarClient context) : base(context)
            {
            }
        }
    }

    /// <summary>
    /// The two conversions above in the call form some readers write, e.g.
    /// entities.iOSEntityToModel&lt;List&lt;M&gt;&gt;() and model.ModelToiOSEntity&lt;E&gt;().
    /// </summary>
    public static class DbContextExtension
    {
        public static U iOSEntityToModel<U>(this object entity) where U : class => DbContext.iOSEntityToModel<U>(entity);

        public static T ModelToiOSEntity<T>(this object model) where T : class => DbContext.ModelToiOSEntity<T>(model);
    }
}
