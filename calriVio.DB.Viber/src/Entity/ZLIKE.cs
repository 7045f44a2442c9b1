/*
 * Holds one row of the ZLIKE table, keyed on Z_PK. The columns are nullable integers plus ZDATE,
 * which is tagged Int but held as double?, and each is bound by its FieldAttribute.
 */
using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    [TableAttribute(Name = "ZLIKE", PkField = "Z_PK")]
    public class ZLIKE
    {
        public ZLIKE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_ENT")]
        public int? Z_ENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_OPT")]
        public int? Z_OPT { get; set; }

        /// <summary>
        /// ZLIKEVALUE is kept as the raw stored integer, and it is not mapped to any named kind
        /// here.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZLIKEVALUE")]
        public int? ZLIKEVALUE { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMESSAGETOKEN")]
        public int? ZMESSAGETOKEN { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZTOKEN")]
        public int? ZTOKEN { get; set; }

        /// <summary>
        /// As in ZCONVERSATIONROLE, ZCONVERSATION and Z5_CONVERSATION are separate nullable columns
        /// held side by side.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZCONVERSATION")]
        public int? ZCONVERSATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "Z5_CONVERSATION")]
        public int? Z5_CONVERSATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZSENDER")]
        public int? ZSENDER { get; set; }

        /// <summary>
        /// Because ZDATE is a double?, it can keep a fractional part that an int property would
        /// drop.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDATE")]
        public double? ZDATE { get; set; }
    }
}
