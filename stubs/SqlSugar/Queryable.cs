/*
 * Stands in for SqlSugar's queries. A query on one table gathers its table (AS), alias, joins,
 * WHERE conditions, IN lists, ORDER BY and column list, and runs them as one parameterized
 * SELECT when ToList, First, Single, Any, Count or Max is called; the builder methods change the
 * query they are called on. Select with a lambda reads the rows and projects them in memory.
 * A multi-table query joins the tables in SQL as its JoinQueryInfos lambda says, reads every
 * column of each, and hands one entity per table to its Where (SQL) and Select (in memory).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> AS(string tableName);

        ISugarQueryable<T> AddJoinInfo(string tableName, string shortName, string joinWhere, JoinType type = JoinType.Left);

        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);

        /// <summary>
        /// whereString is SQL; the properties of parameters are its @name values.
        /// </summary>
        ISugarQueryable<T> Where(string whereString, object parameters = null);

        ISugarQueryable<T> In<FieldType>(Expression<Func<T, object>> expression, FieldType[] inValues);

        ISugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc);

        /// <summary>
        /// The SELECT list as SQL text; result columns fill the properties of the same name.
        /// </summary>
        ISugarQueryable<T> Select(string selectValue);

        ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression);

        List<T> ToList();

        /// <summary>
        /// The first row, or default when there is none.
        /// </summary>
        T First();

        /// <summary>
        /// The only row, or default when there is none; throws when there is more than one.
        /// </summary>
        T Single();

        bool Any();

        int Count();

        TResult Max<TResult>(Expression<Func<T, TResult>> expression);
    }

    internal interface IQueryRows
    {
        IEnumerable Rows();
    }

    internal sealed class SugarQueryable<T> : ISugarQueryable<T>, IQueryRows
    {
        private readonly SqlSugarClient _client;
        private readonly Func<List<T>> _projection;
        private readonly string _alias;
        private readonly List<string> _joins = new List<string>();
        private readonly List<string> _wheres = new List<string>();
        private readonly List<SugarParameter> _parameters = new List<SugarParameter>();
        private string _table;
        private string _select;
        private string _orderBy;

        public SugarQueryable(SqlSugarClient client, string alias)
        {
            _client = client;
            _alias = alias;
            _table = EntityInfo.Get(typeof(T)).TableName;
        }

        /// <summary>
        /// A query whose rows are another query's rows, projected.
        /// </summary>
        public SugarQueryable(SqlSugarClient client, Func<List<T>> projection)
        {
            _client = client;
            _projection = projection;
        }

        public ISugarQueryable<T> AS(string tableName)
        {
            _table = tableName;
            return Builder();
        }

        public ISugarQueryable<T> AddJoinInfo(string tableName, string shortName, string joinWhere, JoinType type = JoinType.Left)
        {
            _joins.Add((type == JoinType.Left ? " LEFT JOIN " : " INNER JOIN ") + SqlBuilder.Quote(tableName) + " " + shortName + " ON " + joinWhere);
            return Builder();
        }

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            _wheres.Add(new SqlBuilder(_parameters, expression, _alias).Predicate(expression.Body));
            return Builder();
        }

        public ISugarQueryable<T> Where(string whereString, object parameters = null)
        {
            _wheres.Add(whereString);
            if (parameters != null)
            {
                foreach (var property in parameters.GetType().GetProperties())
                {
                    _parameters.Add(new SugarParameter("@" + property.Name, property.GetValue(parameters)));
                }
            }
            return Builder();
        }

        public ISugarQueryable<T> In<FieldType>(Expression<Func<T, object>> expression, FieldType[] inValues)
        {
            _wheres.Add(InList(Column(expression), inValues.Cast<object>(), _parameters));
            return Builder();
        }

        public ISugarQueryable<T> OrderBy(Expression<Func<T, object>> expression, OrderByType type = OrderByType.Asc)
        {
            _orderBy = (_orderBy == null ? " ORDER BY " : _orderBy + ", ") + Column(expression) + (type == OrderByType.Desc ? " DESC" : " ASC");
            return Builder();
        }

        public ISugarQueryable<T> Select(string selectValue)
        {
            _select = selectValue;
            return Builder();
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression)
        {
            var project = expression.Compile();
            return new SugarQueryable<TResult>(_client, () => ToList().Select(project).ToList());
        }

        public List<T> ToList()
        {
            return _projection != null ? _projection() : Read(null);
        }

        public T First()
        {
            return (_projection != null ? _projection() : Read(1)).FirstOrDefault();
        }

        public T Single()
        {
            var rows = _projection != null ? _projection() : Read(2);
            if (rows.Count > 1)
            {
                throw new InvalidOperationException("The query returned more than one row.");
            }
            return rows.FirstOrDefault();
        }

        public bool Any()
        {
            return Count() > 0;
        }

        public int Count()
        {
            if (_projection != null)
            {
                return _projection().Count;
            }
            return Convert.ToInt32(_client.Run("SELECT COUNT(*) FROM " + From(), _parameters, command => command.ExecuteScalar()));
        }

        public TResult Max<TResult>(Expression<Func<T, TResult>> expression)
        {
            if (_projection != null)
            {
                return _projection().Select(expression.Compile()).Max();
            }
            var value = _client.Run("SELECT MAX(" + Column(expression) + ") FROM " + From(), _parameters, command => command.ExecuteScalar());
            return value == null || value is DBNull ? default(TResult) : (TResult)Rows.ToProperty(value, typeof(TResult));
        }

        IEnumerable IQueryRows.Rows()
        {
            return ToList();
        }

        internal static string InList(string column, IEnumerable<object> values, List<SugarParameter> parameters)
        {
            var names = values.Select(v => SqlBuilder.AddParameter(parameters, v)).ToList();
            return names.Count == 0 ? "1=0" : column + " IN (" + string.Join(", ", names) + ")";
        }

        private ISugarQueryable<T> Builder()
        {
            if (_projection != null)
            {
                throw new NotSupportedException("A projected query only reads its rows.");
            }
            return this;
        }

        private string Column(LambdaExpression expression)
        {
            return (_alias == null ? "" : _alias + ".") + SqlBuilder.Quote(SqlBuilder.ColumnName(expression));
        }

        private string From()
        {
            return SqlBuilder.Quote(_table) + (_alias == null ? "" : " " + _alias) + string.Concat(_joins)
                + (_wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _wheres.Select(w => "(" + w + ")")));
        }

        private List<T> Read(int? limit)
        {
            var sql = "SELECT " + (_select ?? "*") + " FROM " + From() + _orderBy + (limit.HasValue ? " LIMIT " + limit.Value : "");
            return _client.Run(sql, _parameters, command =>
            {
                var list = new List<T>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        list.Add((T)Rows.Read(reader, typeof(T), 0, reader.FieldCount));
                    }
                }
                return list;
            });
        }
    }

    /// <summary>
    /// The SQL of a multi-table query: tables t0, t1 ... joined as the JoinQueryInfos lambda says.
    /// </summary>
    internal sealed class JoinQuery
    {
        private readonly SqlSugarClient _client;
        private readonly Type[] _types;
        private readonly string[] _aliases;
        private readonly string _from;
        private readonly List<string> _wheres = new List<string>();
        private readonly List<SugarParameter> _parameters = new List<SugarParameter>();

        public JoinQuery(SqlSugarClient client, LambdaExpression joinExpression)
        {
            _client = client;
            _types = joinExpression.Parameters.Select(p => p.Type).ToArray();
            _aliases = _types.Select((t, i) => "t" + i).ToArray();
            var builder = new SqlBuilder(_parameters, joinExpression, _aliases);
            var arguments = ((NewExpression)joinExpression.Body).Arguments;
            _from = Table(0) + " t0";
            for (int i = 0; i + 1 < arguments.Count; i += 2)
            {
                var joinType = (JoinType)SqlBuilder.Evaluate(arguments[i]);
                int table = i / 2 + 1;
                _from += (joinType == JoinType.Left ? " LEFT JOIN " : " INNER JOIN ") + Table(table) + " " + _aliases[table] + " ON " + builder.Predicate(arguments[i + 1]);
            }
        }

        public void Where(LambdaExpression expression)
        {
            _wheres.Add(new SqlBuilder(_parameters, expression, _aliases).Predicate(expression.Body));
        }

        public ISugarQueryable<TResult> Select<TResult>(Func<object[], TResult> project)
        {
            return new SugarQueryable<TResult>(_client, () => Rows().Select(project).ToList());
        }

        private string Table(int index)
        {
            return SqlBuilder.Quote(EntityInfo.Get(_types[index]).TableName);
        }

        private List<object[]> Rows()
        {
            var counts = _types.Select(t => _client.TableColumns(EntityInfo.Get(t).TableName).Count).ToArray();
            var sql = "SELECT " + string.Join(", ", _aliases.Select(a => a + ".*")) + " FROM " + _from
                + (_wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _wheres.Select(w => "(" + w + ")")));
            return _client.Run(sql, _parameters, command =>
            {
                var list = new List<object[]>();
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new object[_types.Length];
                        for (int i = 0, start = 0; i < _types.Length; start += counts[i], i++)
                        {
                            row[i] = SqlSugar.Rows.Read(reader, _types[i], start, counts[i]);
                        }
                        list.Add(row);
                    }
                }
                return list;
            });
        }
    }

    public class JoinQueryable<T1, T2>
    {
        private readonly JoinQuery _query;

        internal JoinQueryable(JoinQuery query)
        {
            _query = query;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T1, T2, TResult>> expression)
        {
            var project = expression.Compile();
            return _query.Select(r => project((T1)r[0], (T2)r[1]));
        }
    }

    public class JoinQueryable<T1, T2, T3>
    {
        private readonly JoinQuery _query;

        internal JoinQueryable(JoinQuery query)
        {
            _query = query;
        }

        public JoinQueryable<T1, T2, T3> Where(Expression<Func<T1, T2, T3, bool>> expression)
        {
            _query.Where(expression);
            return this;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T1, T2, T3, TResult>> expression)
        {
            var project = expression.Compile();
            return _query.Select(r => project((T1)r[0], (T2)r[1], (T3)r[2]));
        }
    }

    public class JoinQueryable<T1, T2, T3, T4>
    {
        private readonly JoinQuery _query;

        internal JoinQueryable(JoinQuery query)
        {
            _query = query;
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T1, T2, T3, T4, TResult>> expression)
        {
            var project = expression.Compile();
            return _query.Select(r => project((T1)r[0], (T2)r[1], (T3)r[2], (T4)r[3]));
        }
    }
}
