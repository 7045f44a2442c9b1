/*
 * Builds SQLite statement text from three format templates for select, insert and update; nothing
 * is executed here. Query and Update fill the slots with a column or set list, the table and a
 * selection whose {n} placeholders take the arguments after single quotes are doubled, then cut a
 * dangling WHERE. Insert and Update turn a column-to-value dictionary into quoted text. Booleans
 * become 1 or 0, and any byte array is written as an @column parameter name, which then has to be
 * bound under that name when the statement runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DB.WhatsApp
{
    public class ContentResolver
    {
        public class QueryURI
        {
            public static string CONTENT_URI = "SELECT {0} FROM {1} WHERE {2} ";
        }
        public class InsertURI
        {
            public static string CONTENT_URI = "INSERT INTO {0}({1}) VALUES({2})";
        }
        public class UpdateURI
        {
            public static string CONTENT_URI = "UPDATE {0} SET {1} WHERE {2}";
        }

        public static string Query(string uri, string table, string[] projection, String selection,
            String[] selectionArgs)
        {
            // A null or empty projection gives *. Each escaped argument fills one placeholder, so
            // selection "_id = '{0}'" with argument "a'b" yields "_id = 'a''b'".
            string sql = string.Format(uri, projection == null || projection.Length == 0 ?
                "*" : GetProjection(projection), table, string.Format(selection, EscapeArgs(selectionArgs)));
            sql = sql.Trim();
            // With an empty selection the trimmed text ends in WHERE, so "SELECT * FROM t WHERE"
            // loses those five letters and becomes "SELECT * FROM t ".
            if (sql.EndsWith("WHERE"))
            {
                sql = sql.Substring(0, sql.Length - 5);
            }
            return sql;
        }

        private static string[] EscapeArgs(string[] args)
        {
            return args?.Select(a => a?.Replace("'", "''")).ToArray();
        }

        private static string GetProjection(string[] projection)
        {
            string text = "";
            foreach (var s in projection)
            {
                text = text + s + ",";
            }

            // Drops the final comma, so {"a","b"} gives "a,b".
            text = text.Substring(0, text.Length - 1);
            return text;
        }

        public static string Insert(string uri, string table, Dictionary<string, object> contentValues)
        {
            return string.Format(uri, table, GetContentKeys(contentValues), GetContentValues(contentValues));
        }

        public static string Update(string uri, string table, Dictionary<string, object> contentValues,
            string selection, string[] selectionArgs)
        {
            string sql = string.Format(uri, table, GetContentKeysAndValues(contentValues),
                string.Format(selection, EscapeArgs(selectionArgs)));
            sql = sql.Trim();
            if (sql.EndsWith("WHERE"))
            {
                sql = sql.Substring(0, sql.Length - 5);
            }

            return sql;
        }

        private static string GetContentKeysAndValues(Dictionary<string, object> contentValues)
        {
            string text = "";
            foreach (var key in contentValues.Keys)
            {
                object value = contentValues[key];
                if (value is Boolean b)
                {
                    value = b ? 1 : 0;
                }

                if (value is string)
                {
                    value = ((string) value).Replace("'", "''");
                }

                if (value is byte[])
                {
                    text = text + key + " = @" + key + " ,";
                }
                else
                {
                    // Non-binary values, numbers included, are written as quoted literals, so 5
                    // becomes '5' and null becomes ''.
                    text = text + key + " = '" + value + "' ,";
                }
            }

            // Removes the trailing comma; with an empty dictionary there is no comma to remove and
            // Substring throws.
            text = text.Substring(0, text.Length - 1);
            return text;
        }

        private static string GetContentValues(Dictionary<string, object> contentValues)
        {
            string text = "";
            foreach (var key in contentValues.Keys)
            {
                object value = contentValues[key];
                if (value is Boolean b)
                {
                    value = (b) ? 1 : 0;
                }

                if (value is byte[] bytes)
                {
                    value = "@" + key;
                    text += string.Format(" {0} ,", value);
                }
                else
                {
                    if (value is string)
                    {
                        value = ((string) value).Replace("'", "''");
                        // Only the insert path turns NUL characters into '?'.
                        value = ((string) value).Replace('\0', '?');
                    }

                    text += string.Format(" '{0}' ,", value);
                }
            }

            text = text.Substring(0, text.Length - 1);
            return text;
        }

        private static string GetContentKeys(Dictionary<string, object> contentValues)
        {
            string text = "";
            foreach (var key in contentValues.Keys)
            {
                // Column names are quoted too, so {"name","ok"} gives " 'name' , 'ok' ".
                text = text + " '" + key + "' ,";
            }

            text = text.Substring(0, text.Length - 1);
            return text;
        }
    }
}
