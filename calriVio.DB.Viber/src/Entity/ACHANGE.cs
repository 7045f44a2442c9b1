/*
 * Holds one row of the ACHANGE table. TableAttribute names the table and its key column, and each
 * property's FieldAttribute gives the column name and DataType that the data-access layer uses to
 * fill it.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ACHANGE", PkField = "Z_PK")]
    public class ACHANGE
    {
        public ACHANGE()
        {
        }

        /// <summary>
        /// Z_PK is the key named in PkField and the only non-nullable property, so it reads 0 until
        /// it is filled.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCHANGETYPE")]
        public int? ZCHANGETYPE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZENTITY")]
        public int? ZENTITY { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZENTITYPK")]
        public int? ZENTITYPK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZTRANSACTIONID")]
        public int? ZTRANSACTIONID { get; set; }

        /// <summary>
        /// ZCOLUMNS is the only BLOB column; it is kept as raw bytes and not parsed here.
        /// </summary>
        [FieldAttribute(DataType = DataType.BLOB, Name = "ZCOLUMNS")]
        public byte[] ZCOLUMNS { get; set; }
    }
}
