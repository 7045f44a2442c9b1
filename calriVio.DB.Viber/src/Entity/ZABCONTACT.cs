/*
 * Holds one row of the ZABCONTACT table, keyed on Z_PK. Integer columns become nullable ints and
 * text columns become strings, each bound to its column by a FieldAttribute. The class only
 * carries data and does no lookups of its own.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZABCONTACT", PkField = "Z_PK")]
    public class ZABCONTACT
    {
        public ZABCONTACT()
        {
        }

        /// <summary>
        /// The key is a plain int, so it reads 0 until the row is loaded, unlike the nullable
        /// columns below.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZDATAHASH")]
        public int? ZDATAHASH { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZFLAGS")]
        public int? ZFLAGS { get; set; }

        /// <summary>
        /// ZISICON and ZISVIBERICON are stored as int? rather than bool, so whatever integer the
        /// column holds is kept as it is.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZISICON")]
        public int? ZISICON { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZISVIBERICON")]
        public int? ZISVIBERICON { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSECTIONINDEX")]
        public int? ZSECTIONINDEX { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSORTORDER")]
        public int? ZSORTORDER { get; set; }

        /// <summary>
        /// From here on the columns are text, and each string property stays null until it is
        /// assigned.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZCOLLATIONHASH")]
        public string ZCOLLATIONHASH { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCOMPANYKIND")]
        public string ZCOMPANYKIND { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCONTACTID")]
        public string ZCONTACTID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZMAINNAME")]
        public string ZMAINNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPHONETICNAME")]
        public string ZPHONETICNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPREFIXNAME")]
        public string ZPREFIXNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZSORTNAME")]
        public string ZSORTNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZSUFFIXNAME")]
        public string ZSUFFIXNAME { get; set; }
    }
}
