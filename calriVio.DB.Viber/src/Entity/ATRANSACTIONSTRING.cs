/*
 * Holds one row of the ATRANSACTIONSTRING table: a Z_PK key, the nullable int columns Z_ENT and
 * Z_OPT, and the text column ZNAME, each bound by its FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ATRANSACTIONSTRING", PkField = "Z_PK")]
    public class ATRANSACTIONSTRING
    {
        public ATRANSACTIONSTRING()
        {
        }

        /// <summary>
        /// Only Z_PK is non-nullable, so it reads 0 on a fresh object.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZNAME")]
        public string ZNAME { get; set; }
    }
}
