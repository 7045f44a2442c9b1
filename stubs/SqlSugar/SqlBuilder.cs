/*
 * Part of the SqlSugar stand-in: the entity mapping, the translation of the callers' lambda
 * expressions into parameterized SQL, and the reading of SQLite values into properties.
 * Translated shapes: ==, !=, <, <=, >, >=, &&, ||, !, x.Equals(v), string Contains, true/false,
 * bool columns; a part that names no lambda parameter (a captured variable, x.Value, a call) is
 * evaluated and sent as a parameter. Comparing with a null value becomes IS NULL / IS NOT NULL.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;

namespace SqlSugar
{
    internal sealed class ColumnInfo
    {
        public PropertyInfo Property;
        public string Name;
        public bool IsPrimaryKey;
        public bool IsIdentity;
    }

    /// <summary>
    /// A class's table and columns: [SugarTable]/[SugarColumn] names, else the class and property
    /// names. Every public property that can be read and written is a column.
    /// </summary>
    internal sealed class EntityInfo
    {
        private static readonly ConcurrentDictionary<Type, EntityInfo> Cache = new ConcurrentDictionary<Type, EntityInfo>();
        private readonly Dictionary<string, ColumnInfo> _byColumn = new Dictionary<string, ColumnInfo>(StringComparer.OrdinalIgnoreCase);
        private readonly Dictionary<string, ColumnInfo> _byProperty = new Dictionary<string, ColumnInfo>();

        private EntityInfo(Type type)
        {
            TableName = type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name;
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || !property.CanWrite || property.GetIndexParameters().Length > 0 || type == typeof(object))
                {
                    continue;
                }
                var attribute = property.GetCustomAttribute<SugarColumn>();
                var column = new ColumnInfo
                {
                    Property = property,
                    Name = string.IsNullOrEmpty(attribute?.ColumnName) ? property.Name : attribute.ColumnName,
                    IsPrimaryKey = attribute?.IsPrimaryKey ?? false,
                    IsIdentity = attribute?.IsIdentity ?? false
                };
                Columns.Add(column);
                _byColumn[column.Name] = column;
                _byProperty[property.Name] = column;
            }
        }

        public string TableName { get; }

        public List<ColumnInfo> Columns { get; } = new List<ColumnInfo>();

        public static EntityInfo Get(Type type)
        {
            return Cache.GetOrAdd(type, t => new EntityInfo(t));
        }

        public ColumnInfo FindColumn(string columnName)
        {
            return _byColumn.TryGetValue(columnName, out var column) ? column : null;
        }

        public string ColumnOf(MemberInfo member)
        {
            return _byProperty.TryGetValue(member.Name, out var column) ? column.Name : member.Name;
        }
    }

    internal sealed class SqlBuilder
    {
        private readonly List<SugarParameter> _parameters;
        private readonly Dictionary<ParameterExpression, string> _aliases = new Dictionary<ParameterExpression, string>();

        /// <summary>
        /// aliases name the tables of the lambda's parameters in order; none means bare columns.
        /// </summary>
        public SqlBuilder(List<SugarParameter> parameters, LambdaExpression lambda, params string[] aliases)
        {
            _parameters = parameters;
            for (int i = 0; i < lambda.Parameters.Count; i++)
            {
                _aliases[lambda.Parameters[i]] = i < aliases.Length ? aliases[i] : null;
            }
        }

        public static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// The column a lambda such as it => it.Z_PK names (unquoted).
        /// </summary>
        public static string ColumnName(LambdaExpression lambda)
        {
            var member = StripConvert(lambda.Body) as MemberExpression;
            if (member?.Expression is ParameterExpression parameter)
            {
                return EntityInfo.Get(parameter.Type).ColumnOf(member.Member);
            }
            throw new NotSupportedException("Not a column: " + lambda);
        }

        public static string AddParameter(List<SugarParameter> parameters, object value)
        {
            var name = "@_p" + parameters.Count;
            parameters.Add(new SugarParameter(name, value));
            return name;
        }

        public string Predicate(Expression expression)
        {
            expression = StripConvert(expression);
            if (expression is ConstantExpression constant && constant.Value is bool flag)
            {
                return flag ? "1=1" : "1=0";
            }
            if (expression.Type == typeof(bool) && expression is MemberExpression && NamesParameter(expression))
            {
                return "(" + Value(expression) + " = 1)";
            }
            return Value(expression);
        }

        public string Value(Expression expression)
        {
            expression = StripConvert(expression);
            if (!NamesParameter(expression))
            {
                return AddParameter(_parameters, Evaluate(expression));
            }
            switch (expression)
            {
                case MemberExpression member when member.Expression is ParameterExpression parameter:
                    var alias = _aliases[parameter];
                    return (alias == null ? "" : alias + ".") + Quote(EntityInfo.Get(parameter.Type).ColumnOf(member.Member));
                case UnaryExpression unary when unary.NodeType == ExpressionType.Not:
                    return "(NOT " + Predicate(unary.Operand) + ")";
                case BinaryExpression binary:
                    return Binary(binary);
                case MethodCallExpression call when call.Method.Name == "Equals" && call.Object != null && call.Arguments.Count == 1:
                    return Compare(call.Object, call.Arguments[0], true);
                case MethodCallExpression call when call.Method.Name == "Contains" && call.Object?.Type == typeof(string):
                    return "(instr(" + Value(call.Object) + ", " + Value(call.Arguments[0]) + ") > 0)";
            }
            throw new NotSupportedException("Expression not translated to SQL: " + expression);
        }

        private string Binary(BinaryExpression binary)
        {
            switch (binary.NodeType)
            {
                case ExpressionType.AndAlso:
                    return "(" + Predicate(binary.Left) + " AND " + Predicate(binary.Right) + ")";
                case ExpressionType.OrElse:
                    return "(" + Predicate(binary.Left) + " OR " + Predicate(binary.Right) + ")";
                case ExpressionType.Equal:
                    return Compare(binary.Left, binary.Right, true);
                case ExpressionType.NotEqual:
                    return Compare(binary.Left, binary.Right, false);
                case ExpressionType.LessThan:
                    return "(" + Value(binary.Left) + " < " + Value(binary.Right) + ")";
                case ExpressionType.LessThanOrEqual:
                    return "(" + Value(binary.Left) + " <= " + Value(binary.Right) + ")";
                case ExpressionType.GreaterThan:
                    return "(" + Value(binary.Left) + " > " + Value(binary.Right) + ")";
                case ExpressionType.GreaterThanOrEqual:
                    return "(" + Value(binary.Left) + " >= " + Value(binary.Right) + ")";
            }
            throw new NotSupportedException("Expression not translated to SQL: " + binary);
        }

        private string Compare(Expression left, Expression right, bool equal)
        {
            foreach (var pair in new[] { new[] { left, right }, new[] { right, left } })
            {
                if (!NamesParameter(pair[0]) && Evaluate(StripConvert(pair[0])) == null)
                {
                    return "(" + Value(pair[1]) + (equal ? " IS NULL)" : " IS NOT NULL)");
                }
            }
            return "(" + Value(left) + (equal ? " = " : " <> ") + Value(right) + ")";
        }

        private static Expression StripConvert(Expression expression)
        {
            while (expression is UnaryExpression unary && (unary.NodeType == ExpressionType.Convert || unary.NodeType == ExpressionType.ConvertChecked || unary.NodeType == ExpressionType.Quote))
            {
                expression = unary.Operand;
            }
            return expression;
        }

        private static bool NamesParameter(Expression expression)
        {
            var finder = new ParameterFinder();
            finder.Visit(expression);
            return finder.Found;
        }

        /// <summary>
        /// The value of an expression that names no lambda parameter: constants and captured
        /// fields are read directly, anything else is compiled and run.
        /// </summary>
        public static object Evaluate(Expression expression)
        {
            expression = StripConvert(expression);
            if (expression is ConstantExpression constant)
            {
                return constant.Value;
            }
            if (expression is MemberExpression member && (member.Expression == null || member.Expression is ConstantExpression))
            {
                var target = (member.Expression as ConstantExpression)?.Value;
                if (member.Member is FieldInfo field)
                {
                    return field.GetValue(target);
                }
                if (member.Member is PropertyInfo property)
                {
                    return property.GetValue(target);
                }
            }
            return Expression.Lambda(Expression.Convert(expression, typeof(object))).Compile().DynamicInvoke();
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            public bool Found;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found = true;
                return node;
            }
        }
    }

    /// <summary>
    /// Reads rows into entities (or, for object, into dynamic rows keyed by column name) and
    /// turns property values into SQLite values.
    /// </summary>
    internal static class Rows
    {
        /// <summary>
        /// The value as SQLite stores it, whatever type the column declares, so a REAL in a
        /// TIMESTAMP column reads as a number.
        /// </summary>
        public static object Raw(SQLiteDataReader reader, int index)
        {
            switch (reader.GetFieldAffinity(index))
            {
                case TypeAffinity.Null:
                    return null;
                case TypeAffinity.Int64:
                    return reader.GetInt64(index);
                case TypeAffinity.Double:
                    return reader.GetDouble(index);
                case TypeAffinity.Text:
                    return reader.GetString(index);
                default:
                    return reader.GetValue(index);
            }
        }

        public static object Read(SQLiteDataReader reader, Type type, int start, int count)
        {
            if (type == typeof(object))
            {
                IDictionary<string, object> row = new ExpandoObject();
                for (int i = start; i < start + count; i++)
                {
                    row[reader.GetName(i)] = Raw(reader, i);
                }
                return row;
            }
            var entity = EntityInfo.Get(type);
            var item = Activator.CreateInstance(type);
            for (int i = start; i < start + count; i++)
            {
                var column = entity.FindColumn(reader.GetName(i));
                var raw = Raw(reader, i);
                if (column != null && raw != null)
                {
                    var value = ToProperty(raw, column.Property.PropertyType);
                    if (value != null)
                    {
                        column.Property.SetValue(item, value);
                    }
                }
            }
            return item;
        }

        /// <summary>
        /// raw (long, double, string or byte[]) as the property's type; null when it has no such
        /// form (a number for a DateTime, whose epoch the column does not tell).
        /// </summary>
        public static object ToProperty(object raw, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (raw == null || target.IsInstanceOfType(raw))
            {
                return raw;
            }
            if (target == typeof(string))
            {
                return raw is byte[] bytes ? Encoding.UTF8.GetString(bytes) : Convert.ToString(raw, CultureInfo.InvariantCulture);
            }
            if (target == typeof(byte[]))
            {
                return raw is string text ? Encoding.UTF8.GetBytes(text) : null;
            }
            if (target == typeof(bool))
            {
                return SqlFunc.ToBool(raw);
            }
            if (target == typeof(DateTime))
            {
                return raw is string date && DateTime.TryParse(date, CultureInfo.InvariantCulture, DateTimeStyles.None, out var parsed) ? parsed : (object)null;
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ToInt64(raw, CultureInfo.InvariantCulture));
            }
            return Convert.ChangeType(raw, target, CultureInfo.InvariantCulture);
        }

        public static object ToDb(object value)
        {
            switch (value)
            {
                case null:
                    return DBNull.Value;
                case bool flag:
                    return flag ? 1L : 0L;
                case Enum _:
                    return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                default:
                    return value;
            }
        }
    }
}
