/*
 * Holds one row of the ZABCONTACTSOURCE table: the Z_PK key, the nullable ints ZISENABLED and
 * ZSOURCEID, and the text column ZNAME, each mapped by its FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZABCONTACTSOURCE", PkField = "Z_PK")]
    public class ZABCONTACTSOURCE
    {
        public ZABCONTACTSOURCE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZISENABLED is an int?, not a bool, so the stored integer is kept as it is and null
        /// stands for no value.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZISENABLED")]
        public int? ZISENABLED { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSOURCEID")]
        public int? ZSOURCEID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZNAME")]
        public string ZNAME { get; set; }
    }
}
