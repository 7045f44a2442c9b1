/*
 * Names the column a property of an entity class stands for and the kind of value the column
 * stores, for example [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]. Both are read back
 * from the property by reflection.
 */
using System;

namespace calriVio.DB.DataAccessBase.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public class FieldAttribute : Attribute
    {
        /// <summary>
        /// The column's name in the table.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The storage class of the column's values.
        /// </summary>
        public DataType DataType { get; set; }
    }
}
