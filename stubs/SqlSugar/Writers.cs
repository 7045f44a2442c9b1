/*
 * Stands in for SqlSugar's inserts, updates and deletes: each builds parameterized SQL from the
 * entity mapping and the callers' lambdas, and runs when ExecuteCommand (or an ExecuteReturn...
 * call) is made. Inserts leave out the identity column, so the database numbers the row, unless
 * IgnoreColumns(..., isOffIdentity: true) keeps it; the identity returned is SQLite's own rowid.
 * An update of a whole entity sets every column but the keys and the ignored ones, on the row its
 * key names unless a Where is given; a delete of an entity removes the row its key names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace SqlSugar
{
    public class InsertableBuilder<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly List<T> _rows;
        private readonly HashSet<string> _ignored = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        private bool _ignoreNullColumns;
        private bool _keepIdentity;

        internal InsertableBuilder(SqlSugarClient client, List<T> rows)
        {
            _client = client;
            _rows = rows;
        }

        public InsertableBuilder<T> IgnoreColumns(Expression<Func<T, object>> columns)
        {
            _ignored.Add(SqlBuilder.ColumnName(columns));
            return this;
        }

        /// <summary>
        /// ignoreNullColumn leaves out the columns whose value is null; isOffIdentity writes the
        /// identity column's value too.
        /// </summary>
        public InsertableBuilder<T> IgnoreColumns(bool ignoreNullColumn, bool isOffIdentity = false)
        {
            _ignoreNullColumns = ignoreNullColumn;
            _keepIdentity = isOffIdentity;
            return this;
        }

        /// <summary>
        /// The number of rows inserted.
        /// </summary>
        public int ExecuteCommand()
        {
            return Insert(out _);
        }

        /// <summary>
        /// The identity of the (last) row inserted.
        /// </summary>
        public int ExecuteReturnIdentity()
        {
            Insert(out long identity);
            return (int)identity;
        }

        public long ExecuteReturnBigIdentity()
        {
            Insert(out long identity);
            return identity;
        }

        private int Insert(out long identity)
        {
            var entity = EntityInfo.Get(typeof(T));
            var identityColumn = _keepIdentity ? null : _client.Identity(entity);
            var columns = entity.Columns.Where(c => c != identityColumn && !_ignored.Contains(c.Name)).ToList();
            long lastIdentity = 0;
            int count = _client.Batch(() =>
            {
                int inserted = 0;
                foreach (var row in _rows.Where(r => r != null))
                {
                    var parameters = new List<SugarParameter>();
                    var names = new List<string>();
                    var values = new List<string>();
                    foreach (var column in columns)
                    {
                        var value = column.Property.GetValue(row);
                        if (value == null && _ignoreNullColumns)
                        {
                            continue;
                        }
                        names.Add(SqlBuilder.Quote(column.Name));
                        values.Add(SqlBuilder.AddParameter(parameters, value));
                    }
                    var sql = "INSERT INTO " + SqlBuilder.Quote(entity.TableName)
                        + (names.Count == 0 ? " DEFAULT VALUES" : " (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", values) + ")");
                    inserted += _client.Run(sql, parameters, command =>
                    {
                        int n = command.ExecuteNonQuery();
                        lastIdentity = command.Connection.LastInsertRowId;
                        return n;
                    });
                }
                return inserted;
            });
            identity = lastIdentity;
            return count;
        }
    }

    public class UpdateableBuilder<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly object _source;
        private readonly EntityInfo _entity = EntityInfo.Get(typeof(T));
        private readonly List<string> _sets = new List<string>();
        private readonly List<string> _wheres = new List<string>();
        private readonly List<SugarParameter> _parameters = new List<SugarParameter>();
        private readonly HashSet<string> _ignored = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

        internal UpdateableBuilder(SqlSugarClient client, object source)
        {
            _client = client;
            _source = source;
        }

        /// <summary>
        /// Sets the columns that the object initializer assigns: it => new T { A = value }.
        /// </summary>
        public UpdateableBuilder<T> SetColumns(Expression<Func<T, T>> columns)
        {
            var builder = new SqlBuilder(_parameters, columns);
            foreach (var binding in ((MemberInitExpression)columns.Body).Bindings.Cast<MemberAssignment>())
            {
                _sets.Add(SqlBuilder.Quote(_entity.ColumnOf(binding.Member)) + " = " + builder.Value(binding.Expression));
            }
            return this;
        }

        /// <summary>
        /// Sets one column: it => it.A == value.
        /// </summary>
        public UpdateableBuilder<T> SetColumns(Expression<Func<T, bool>> column)
        {
            var builder = new SqlBuilder(_parameters, column);
            var assignment = (BinaryExpression)column.Body;
            _sets.Add(builder.Value(assignment.Left) + " = " + builder.Value(assignment.Right));
            return this;
        }

        public UpdateableBuilder<T> IgnoreColumns(Expression<Func<T, object>> columns)
        {
            _ignored.Add(SqlBuilder.ColumnName(columns));
            return this;
        }

        public UpdateableBuilder<T> Where(Expression<Func<T, bool>> expression)
        {
            _wheres.Add(new SqlBuilder(_parameters, expression).Predicate(expression.Body));
            return this;
        }

        /// <summary>
        /// The number of rows changed.
        /// </summary>
        public int ExecuteCommand()
        {
            if (_source != null)
            {
                var keys = _client.PrimaryKeys(_entity);
                var identity = _client.Identity(_entity);
                foreach (var column in _entity.Columns.Where(c => !keys.Contains(c) && c != identity && !_ignored.Contains(c.Name)))
                {
                    var property = _source is T ? column.Property : _source.GetType().GetProperty(column.Property.Name);
                    if (property != null)
                    {
                        _sets.Add(SqlBuilder.Quote(column.Name) + " = " + SqlBuilder.AddParameter(_parameters, property.GetValue(_source)));
                    }
                }
                if (_wheres.Count == 0)
                {
                    _wheres.Add(KeyCondition(_client, _entity, _source, _parameters));
                }
            }
            if (_sets.Count == 0)
            {
                return 0;
            }
            var sql = "UPDATE " + SqlBuilder.Quote(_entity.TableName) + " SET " + string.Join(", ", _sets)
                + (_wheres.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _wheres.Select(w => "(" + w + ")")));
            return _client.Run(sql, _parameters, command => command.ExecuteNonQuery());
        }

        /// <summary>
        /// key1 = @v1 AND ... for the row that item's primary key names.
        /// </summary>
        internal static string KeyCondition(SqlSugarClient client, EntityInfo entity, object item, List<SugarParameter> parameters)
        {
            var keys = client.PrimaryKeys(entity);
            if (keys.Count == 0)
            {
                throw new InvalidOperationException("Table " + entity.TableName + " has no primary key to find the row by.");
            }
            return string.Join(" AND ", keys.Select(k =>
            {
                var property = k.Property.DeclaringType.IsInstanceOfType(item) ? k.Property : item.GetType().GetProperty(k.Property.Name);
                return SqlBuilder.Quote(k.Name) + " = " + SqlBuilder.AddParameter(parameters, property?.GetValue(item));
            }));
        }
    }

    /// <summary>
    /// Updates a table (AS) from rows given as column-to-value dictionaries, each row matched on
    /// the WhereColumns column and setting its other entries, all in one transaction.
    /// </summary>
    public class DictionaryUpdateable
    {
        private readonly SqlSugarClient _client;
        private readonly List<Dictionary<string, object>> _rows;
        private string _table;
        private string _whereColumn;

        internal DictionaryUpdateable(SqlSugarClient client, List<Dictionary<string, object>> rows)
        {
            _client = client;
            _rows = rows;
        }

        public DictionaryUpdateable AS(string tableName)
        {
            _table = tableName;
            return this;
        }

        public DictionaryUpdateable WhereColumns(string columnName)
        {
            _whereColumn = columnName;
            return this;
        }

        public int ExecuteCommand()
        {
            return _client.Batch(() =>
            {
                int changed = 0;
                foreach (var row in _rows)
                {
                    var parameters = new List<SugarParameter>();
                    var sets = row.Where(p => !string.Equals(p.Key, _whereColumn, StringComparison.OrdinalIgnoreCase))
                        .Select(p => SqlBuilder.Quote(p.Key) + " = " + SqlBuilder.AddParameter(parameters, p.Value)).ToList();
                    if (sets.Count == 0)
                    {
                        continue;
                    }
                    var sql = "UPDATE " + SqlBuilder.Quote(_table) + " SET " + string.Join(", ", sets)
                        + " WHERE " + SqlBuilder.Quote(_whereColumn) + " = " + SqlBuilder.AddParameter(parameters, row[_whereColumn]);
                    changed += _client.Run(sql, parameters, command => command.ExecuteNonQuery());
                }
                return changed;
            });
        }
    }

    public class DeleteableBuilder<T> where T : class, new()
    {
        private readonly SqlSugarClient _client;
        private readonly T _item;
        private readonly EntityInfo _entity = EntityInfo.Get(typeof(T));
        private readonly List<Func<string>> _wheres = new List<Func<string>>();
        private readonly List<SugarParameter> _parameters = new List<SugarParameter>();

        internal DeleteableBuilder(SqlSugarClient client, T item)
        {
            _client = client;
            _item = item;
        }

        public DeleteableBuilder<T> Where(Expression<Func<T, bool>> expression)
        {
            var condition = new SqlBuilder(_parameters, expression).Predicate(expression.Body);
            _wheres.Add(() => condition);
            return this;
        }

        /// <summary>
        /// whereString is SQL; the properties of parameters are its @name values.
        /// </summary>
        public DeleteableBuilder<T> Where(string whereString, object parameters = null)
        {
            if (parameters != null)
            {
                foreach (var property in parameters.GetType().GetProperties())
                {
                    _parameters.Add(new SugarParameter("@" + property.Name, property.GetValue(parameters)));
                }
            }
            _wheres.Add(() => whereString);
            return this;
        }

        /// <summary>
        /// Deletes the rows whose column holds one of the values: a list, another query's rows
        /// (read when the delete runs), or one value.
        /// </summary>
        public DeleteableBuilder<T> In<PkType>(Expression<Func<T, object>> inField, PkType primaryKeyValue)
        {
            var column = SqlBuilder.Quote(SqlBuilder.ColumnName(inField));
            _wheres.Add(() =>
            {
                object value = primaryKeyValue;
                var values = value is IQueryRows query ? query.Rows().Cast<object>()
                    : value is IEnumerable list && !(value is string) ? list.Cast<object>()
                    : new[] { value };
                return SugarQueryable<T>.InList(column, values, _parameters);
            });
            return this;
        }

        /// <summary>
        /// The number of rows deleted; with no condition and no entity, every row of the table.
        /// </summary>
        public int ExecuteCommand()
        {
            var conditions = _wheres.Select(w => "(" + w() + ")").ToList();
            if (_item != null)
            {
                conditions.Add(UpdateableBuilder<T>.KeyCondition(_client, _entity, _item, _parameters));
            }
            var sql = "DELETE FROM " + SqlBuilder.Quote(_entity.TableName) + (conditions.Count == 0 ? "" : " WHERE " + string.Join(" AND ", conditions));
            return _client.Run(sql, _parameters, command => command.ExecuteNonQuery());
        }
    }
}
