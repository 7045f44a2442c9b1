/*
 * Keeps the tables of a DbContext's database in step with entity classes, mapped as SqlSugar maps
 * them: the table is the class's [SugarTable] name or the class name, each public property a
 * column ([SugarColumn] ColumnName or the property name), and an [SugarColumn(IsIdentity)] key an
 * INTEGER PRIMARY KEY AUTOINCREMENT.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using calriVio.DB.DataAccessBase.Database;
using SqlSugar;

namespace calriVio.DB.DataAccessBase.Extenstions
{
    public static class DbContextExtenstions
    {
        /// <summary>
        /// Whether the database holds the table of the entity type.
        /// </summary>
        public static bool CheckTable(this DbContext context, Type type)
        {
            return TableColumns(context, type).Count > 0;
        }

        /// <summary>
        /// Creates the tables of the entity types that the database does not hold yet.
        /// </summary>
        public static void CreateTable(this DbContext context, params Type[] types)
        {
            foreach (Type type in types)
            {
                string columns = string.Join(", ", Columns(type).Select(column => Quote(column.Name) + " " + column.Definition));
                context.Db.Ado.GetInt("CREATE TABLE IF NOT EXISTS " + Quote(TableName(type)) + " (" + columns + ")");
            }
        }

        /// <summary>
        /// Adds to the entity type's table the columns that a newer entity has and the table lacks.
        /// </summary>
        public static void CheckColumns(this DbContext context, Type type)
        {
            List<string> existing = TableColumns(context, type);
            foreach (var column in Columns(type).Where(c => !existing.Contains(c.Name, StringComparer.OrdinalIgnoreCase)))
            {
                context.Db.Ado.GetInt("ALTER TABLE " + Quote(TableName(type)) + " ADD COLUMN " + Quote(column.Name) + " " + column.Type);
            }
        }

        private static List<string> TableColumns(DbContext context, Type type)
        {
            List<string> names = new List<string>();
            using (IDataReader reader = context.Db.Ado.GetDataReader("PRAGMA table_info(" + Quote(TableName(type)) + ")"))
            {
                while (reader.Read())
                {
                    names.Add(reader["name"].ToString());
                }
            }
            return names;
        }

        private static string TableName(Type type)
        {
            return type.GetCustomAttribute<SugarTable>()?.TableName ?? type.Name;
        }

        private static IEnumerable<(string Name, string Type, string Definition)> Columns(Type type)
        {
            foreach (PropertyInfo property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                SugarColumn attribute = property.GetCustomAttribute<SugarColumn>();
                string columnType = attribute?.ColumnDataType ?? ColumnType(property.PropertyType);
                string definition = columnType;
                if (attribute != null && attribute.IsIdentity)
                {
                    definition = "INTEGER PRIMARY KEY AUTOINCREMENT";
                }
                else if (attribute != null && attribute.IsPrimaryKey)
                {
                    definition += " PRIMARY KEY";
                }
                yield return (attribute?.ColumnName ?? property.Name, columnType, definition);
            }
        }

        private static string ColumnType(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            if (type == typeof(string))
            {
                return "TEXT";
            }
            if (type == typeof(byte[]))
            {
                return "BLOB";
            }
            if (type == typeof(double) || type == typeof(float) || type == typeof(decimal))
            {
                return "REAL";
            }
            return "INTEGER";
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
