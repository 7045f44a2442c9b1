/*
 * Stands in for SqlSugar's client over one SQLite file, through the served System.Data.SQLite.
 * Queries, inserts, updates and deletes are built from the entity mapping (EntityInfo) and run as
 * parameterized SQL; Ado runs the callers' own SQL. With IsAutoCloseConnection each command opens
 * and closes its own connection, except between BeginTran and CommitTran/RollbackTran, which share
 * one. A nested BeginTran joins the open transaction. SQLite errors reach callers as
 * ExternalException (HResult E_FAIL) with the SQLite exception inside.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

namespace SqlSugar
{
    public class SqlSugarClient : ISqlSugarClient, IDisposable
    {
        private readonly ConnectionConfig _config;
        private readonly Dictionary<string, List<TableColumn>> _tables = new Dictionary<string, List<TableColumn>>(StringComparer.OrdinalIgnoreCase);
        private SQLiteConnection _connection;
        private SQLiteTransaction _transaction;
        private int _transactionDepth;

        public SqlSugarClient(ConnectionConfig config)
        {
            _config = config;
            Ado = new AdoProvider(this);
        }

        public AdoProvider Ado { get; }

        public ISugarQueryable<T> Queryable<T>()
        {
            return new SugarQueryable<T>(this, (string)null);
        }

        /// <summary>
        /// The query's table gets shortName as its alias, for SQL text that names it.
        /// </summary>
        public ISugarQueryable<T> Queryable<T>(string shortName)
        {
            return new SugarQueryable<T>(this, shortName);
        }

        public JoinQueryable<T1, T2> Queryable<T1, T2>(Expression<Func<T1, T2, JoinQueryInfos>> joinExpression)
        {
            return new JoinQueryable<T1, T2>(new JoinQuery(this, joinExpression));
        }

        public JoinQueryable<T1, T2, T3> Queryable<T1, T2, T3>(Expression<Func<T1, T2, T3, JoinQueryInfos>> joinExpression)
        {
            return new JoinQueryable<T1, T2, T3>(new JoinQuery(this, joinExpression));
        }

        public JoinQueryable<T1, T2, T3, T4> Queryable<T1, T2, T3, T4>(Expression<Func<T1, T2, T3, T4, JoinQueryInfos>> joinExpression)
        {
            return new JoinQueryable<T1, T2, T3, T4>(new JoinQuery(this, joinExpression));
        }

        public InsertableBuilder<T> Insertable<T>(T insertObj) where T : class, new()
        {
            return new InsertableBuilder<T>(this, new List<T> { insertObj });
        }

        public InsertableBuilder<T> Insertable<T>(List<T> insertObjs) where T : class, new()
        {
            return new InsertableBuilder<T>(this, insertObjs);
        }

        public UpdateableBuilder<T> Updateable<T>() where T : class, new()
        {
            return new UpdateableBuilder<T>(this, null);
        }

        public UpdateableBuilder<T> Updateable<T>(T updateObj) where T : class, new()
        {
            return new UpdateableBuilder<T>(this, updateObj);
        }

        /// <summary>
        /// updateObj may be of another type: its properties are matched to T's by name.
        /// </summary>
        public UpdateableBuilder<T> Updateable<T>(object updateObj) where T : class, new()
        {
            return new UpdateableBuilder<T>(this, updateObj);
        }

        public DictionaryUpdateable Updateable(List<Dictionary<string, object>> updateObjs)
        {
            return new DictionaryUpdateable(this, updateObjs);
        }

        public DeleteableBuilder<T> Deleteable<T>() where T : class, new()
        {
            return new DeleteableBuilder<T>(this, null);
        }

        public DeleteableBuilder<T> Deleteable<T>(T deleteObj) where T : class, new()
        {
            return new DeleteableBuilder<T>(this, deleteObj);
        }

        public void BeginTran()
        {
            if (_transactionDepth++ == 0)
            {
                if (_connection == null)
                {
                    _connection = OpenConnection();
                }
                _transaction = _connection.BeginTransaction();
            }
        }

        public void CommitTran()
        {
            if (_transaction != null && --_transactionDepth == 0)
            {
                _transaction.Commit();
                EndTransaction();
            }
        }

        public void RollbackTran()
        {
            if (_transaction != null)
            {
                _transaction.Rollback();
                EndTransaction();
            }
        }

        public void Close()
        {
            if (_transaction != null)
            {
                RollbackTran();
            }
            _connection?.Dispose();
            _connection = null;
        }

        public void Dispose()
        {
            Close();
        }

        private void EndTransaction()
        {
            _transaction.Dispose();
            _transaction = null;
            _transactionDepth = 0;
            if (_config.IsAutoCloseConnection)
            {
                _connection.Dispose();
                _connection = null;
            }
        }

        private SQLiteConnection OpenConnection()
        {
            var connection = new SQLiteConnection(_config.ConnectionString);
            connection.Open();
            return connection;
        }

        /// <summary>
        /// A command on the transaction's or the kept connection, or on a new one that the caller
        /// closes (ownConnection).
        /// </summary>
        internal SQLiteCommand Command(string sql, IList<SugarParameter> parameters, out bool ownConnection)
        {
            ownConnection = _connection == null && _config.IsAutoCloseConnection;
            var connection = _connection ?? OpenConnection();
            if (!ownConnection)
            {
                _connection = connection;
            }
            var parameterArray = parameters?.ToArray() ?? new SugarParameter[0];
            _config.AopEvents?.OnLogExecuting?.Invoke(sql, parameterArray);
            var command = new SQLiteCommand(sql, connection, _transaction);
            foreach (var parameter in parameterArray)
            {
                var name = parameter.ParameterName.StartsWith("@") ? parameter.ParameterName : "@" + parameter.ParameterName;
                command.Parameters.AddWithValue(name, Rows.ToDb(parameter.Value));
            }
            return command;
        }

        internal T Run<T>(string sql, IList<SugarParameter> parameters, Func<SQLiteCommand, T> work)
        {
            bool ownConnection = false;
            SQLiteCommand command = null;
            try
            {
                command = Command(sql, parameters, out ownConnection);
                return work(command);
            }
            catch (SQLiteException ex)
            {
                throw new ExternalException(ex.Message, ex);
            }
            finally
            {
                var connection = command?.Connection;
                command?.Dispose();
                if (ownConnection)
                {
                    connection?.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs several commands in one transaction: the caller's when one is open, else its own.
        /// </summary>
        internal T Batch<T>(Func<T> work)
        {
            bool own = _transaction == null;
            if (own)
            {
                BeginTran();
            }
            try
            {
                var result = work();
                if (own)
                {
                    CommitTran();
                }
                return result;
            }
            catch
            {
                if (own)
                {
                    RollbackTran();
                }
                throw;
            }
        }

        /// <summary>
        /// The table's columns as the database declares them (PRAGMA table_info), read once.
        /// </summary>
        internal List<TableColumn> TableColumns(string table)
        {
            if (!_tables.TryGetValue(table, out var columns))
            {
                columns = Run("PRAGMA table_info(" + SqlBuilder.Quote(table) + ")", null, command =>
                {
                    var list = new List<TableColumn>();
                    using (var reader = command.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            list.Add(new TableColumn(Convert.ToString(reader["name"]), Convert.ToString(reader["type"]), Convert.ToInt32(reader["pk"]) > 0));
                        }
                    }
                    return list;
                });
                _tables[table] = columns;
            }
            return columns;
        }

        internal List<ColumnInfo> PrimaryKeys(EntityInfo entity)
        {
            if (_config.InitKeyType == InitKeyType.SystemTable)
            {
                var keys = TableColumns(entity.TableName).Where(c => c.IsPrimaryKey).Select(c => entity.FindColumn(c.Name)).Where(c => c != null).ToList();
                if (keys.Count > 0)
                {
                    return keys;
                }
            }
            return entity.Columns.Where(c => c.IsPrimaryKey).ToList();
        }

        internal ColumnInfo Identity(EntityInfo entity)
        {
            if (_config.InitKeyType == InitKeyType.SystemTable)
            {
                var keys = TableColumns(entity.TableName).Where(c => c.IsPrimaryKey).ToList();
                return keys.Count == 1 && string.Equals(keys[0].Type, "INTEGER", StringComparison.OrdinalIgnoreCase) ? entity.FindColumn(keys[0].Name) : null;
            }
            return entity.Columns.FirstOrDefault(c => c.IsIdentity);
        }
    }

    internal sealed class TableColumn
    {
        public TableColumn(string name, string type, bool isPrimaryKey)
        {
            Name = name;
            Type = type;
            IsPrimaryKey = isPrimaryKey;
        }

        public string Name { get; }

        public string Type { get; }

        public bool IsPrimaryKey { get; }
    }

    /// <summary>
    /// Runs the callers' own SQL text.
    /// </summary>
    public class AdoProvider
    {
        private readonly SqlSugarClient _client;

        internal AdoProvider(SqlSugarClient client)
        {
            _client = client;
        }

        /// <summary>
        /// Outside a transaction the reader owns its connection and closes it when disposed.
        /// </summary>
        public IDataReader GetDataReader(string sql)
        {
            var command = _client.Command(sql, null, out bool ownConnection);
            try
            {
                return command.ExecuteReader(ownConnection ? CommandBehavior.CloseConnection : CommandBehavior.Default);
            }
            catch (SQLiteException ex)
            {
                if (ownConnection)
                {
                    command.Connection.Dispose();
                }
                throw new ExternalException(ex.Message, ex);
            }
        }

        public object GetScalar(string sql)
        {
            return _client.Run(sql, null, command => command.ExecuteScalar());
        }

        public int GetInt(string sql)
        {
            var value = GetScalar(sql);
            return value == null || value is DBNull ? 0 : Convert.ToInt32(value);
        }
    }
}
