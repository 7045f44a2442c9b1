/*
 * Holds one row of the ATRANSACTION table, keyed on Z_PK. Integer columns map to nullable ints,
 * text columns to strings and the single BLOB to a byte array, each bound to its column by a
 * FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ATRANSACTION", PkField = "Z_PK")]
    public class ATRANSACTION
    {
        public ATRANSACTION()
        {
        }

        /// <summary>
        /// Z_PK is non-nullable, so an object that has not been filled carries 0 here rather than
        /// null.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZAUTHORTS")]
        public int? ZAUTHORTS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZBUNDLEIDTS")]
        public int? ZBUNDLEIDTS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCONTEXTNAMETS")]
        public int? ZCONTEXTNAMETS { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZPROCESSIDTS")]
        public int? ZPROCESSIDTS { get; set; }

        /// <summary>
        /// The tag says DataType.Int, but the property is float?, so the value it holds can carry a
        /// fractional part.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZTIMESTAMP")]
        public float? ZTIMESTAMP { get; set; }

        /// <summary>
        /// ZAUTHOR, ZBUNDLEID, ZCONTEXTNAME and ZPROCESSID are text columns separate from the int
        /// columns of the same names ending in TS, and nothing here ties the two sets together.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZAUTHOR")]
        public string ZAUTHOR { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZBUNDLEID")]
        public string ZBUNDLEID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCONTEXTNAME")]
        public string ZCONTEXTNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPROCESSID")]
        public string ZPROCESSID { get; set; }

        /// <summary>
        /// ZQUERYGEN is kept as raw bytes, and no decoding happens in this class.
        /// </summary>
        [FieldAttribute(DataType = DataType.BLOB, Name = "ZQUERYGEN")]
        public byte[] ZQUERYGEN { get; set; }
    }
}
