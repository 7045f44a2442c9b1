/*
 * Holds one row of the ZABCONTACTNUMBER table, keyed on Z_PK: the integer column ZCONTACT plus the
 * text columns ZCANONIZEDPHONENUM, ZLABEL and ZPHONE, each mapped by its FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZABCONTACTNUMBER", PkField = "Z_PK")]
    public class ZABCONTACTNUMBER
    {
        public ZABCONTACTNUMBER()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZCONTACT is int?, so it can hold null, and this class checks it against nothing.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZCONTACT")]
        public int? ZCONTACT { get; set; }

        /// <summary>
        /// ZCANONIZEDPHONENUM and ZPHONE are separate string columns, and this class does not
        /// derive one from the other.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZCANONIZEDPHONENUM")]
        public string ZCANONIZEDPHONENUM { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZLABEL")]
        public string ZLABEL { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPHONE")]
        public string ZPHONE { get; set; }
    }
}
