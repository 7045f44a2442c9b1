/*
 * Stands in for SqlSugar's mapping attributes. [SugarTable] names the table a class reads and
 * writes; [SugarColumn] names the column of a property and marks keys. Without them the class name
 * is the table and each property name is its column. ColumnDescription and ColumnDataType only
 * describe the column; IsTranscoding columns are stored as the text they hold, so a value reads
 * back as it was written.
 */
using System;

namespace SqlSugar
{
    [AttributeUsage(AttributeTargets.Class)]
    public class SugarTable : Attribute
    {
        public SugarTable(string tableName)
        {
            TableName = tableName;
        }

        public SugarTable(string tableName, string tableDescription) : this(tableName)
        {
            TableDescription = tableDescription;
        }

        public string TableName { get; set; }

        public string TableDescription { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public string ColumnName { get; set; }

        public bool IsPrimaryKey { get; set; }

        /// <summary>
        /// The database numbers the column itself; inserts leave it out unless told otherwise.
        /// </summary>
        public bool IsIdentity { get; set; }

        public string ColumnDataType { get; set; }

        public string ColumnDescription { get; set; }

        public bool IsTranscoding { get; set; }
    }
}
