/*
 * Stands in for SqlSugar's settings and small helper types: the connection settings a client is
 * built from, the log hook, the join and order kinds, the join description that multi-table
 * queries are written with, and the SqlFunc conversions used inside query projections.
 * Only SQLite is served here.
 */
using System;

namespace SqlSugar
{
    public enum DbType
    {
        Sqlite
    }

    /// <summary>
    /// Where keys and identities come from: the entity attributes, or the database's own table
    /// definitions (a column declared INTEGER PRIMARY KEY is the identity there).
    /// </summary>
    public enum InitKeyType
    {
        SystemTable,
        Attribute
    }

    public enum JoinType
    {
        Inner,
        Left
    }

    public enum OrderByType
    {
        Asc,
        Desc
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }

        public DbType DbType { get; set; }

        /// <summary>
        /// True: each command opens and closes its own connection, except inside a transaction.
        /// False: one connection stays open until Close or Dispose.
        /// </summary>
        public bool IsAutoCloseConnection { get; set; }

        public InitKeyType InitKeyType { get; set; }

        public AopEvents AopEvents { get; set; }
    }

    public class AopEvents
    {
        /// <summary>
        /// Called with each command's SQL and parameters before it runs.
        /// </summary>
        public Action<string, SugarParameter[]> OnLogExecuting { get; set; }
    }

    public class SugarParameter
    {
        public SugarParameter(string name, object value)
        {
            ParameterName = name;
            Value = value;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }
    }

    /// <summary>
    /// Written only inside the join lambda of a multi-table Queryable: pairs of a join kind and its
    /// ON condition, one pair per joined table. The query reads them from the expression.
    /// </summary>
    public class JoinQueryInfos
    {
        public JoinQueryInfos(JoinType joinType1, bool on1)
        {
        }

        public JoinQueryInfos(JoinType joinType1, bool on1, JoinType joinType2, bool on2)
        {
        }

        public JoinQueryInfos(JoinType joinType1, bool on1, JoinType joinType2, bool on2, JoinType joinType3, bool on3)
        {
        }
    }

    /// <summary>
    /// Conversions used in query projections; they run on the values read from the database.
    /// </summary>
    public static class SqlFunc
    {
        public static double ToDouble(object value)
        {
            return value == null || value is DBNull ? 0 : Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public static bool ToBool(object value)
        {
            if (value == null || value is DBNull)
            {
                return false;
            }
            if (value is string text)
            {
                return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            }
            return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture) != 0;
        }
    }

    /// <summary>
    /// What a SqlSugarClient is handed on as.
    /// </summary>
    public interface ISqlSugarClient
    {
    }

    /// <summary>
    /// Base for per-entity helpers that work through the client they are given.
    /// </summary>
    public class SimpleClient<T> where T : class, new()
    {
        public SimpleClient(ISqlSugarClient context)
        {
            Context = context;
        }

        public ISqlSugarClient Context { get; set; }
    }
}

namespace SqlSugar.SqliteEx
{
    /// <summary>
    /// The SQLite extension namespace: calriVio.DBv12.iOSDeviceDb imports it and calls nothing in it.
    /// </summary>
    internal static class SqliteExNamespace
    {
    }
}
