/*
 * Names the table an entity class stands for and the column that is its key, for example
 * [TableAttribute(Name = "ZLIKE", PkField = "Z_PK")]. The names are read back from the class by
 * reflection.
 */
using System;

namespace calriVio.DB.DataAccessBase.Attributes
{
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class TableAttribute : Attribute
    {
        /// <summary>
        /// The table's name in the database file.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The column holding the row key.
        /// </summary>
        public string PkField { get; set; }
    }
}
