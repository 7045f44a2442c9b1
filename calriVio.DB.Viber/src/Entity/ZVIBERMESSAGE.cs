using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    /// <summary>
    /// Maps one message row. ZCONVERSATION holds the Z_PK of its conversation and ZATTACHMENT the
    /// Z_PK of its attachment row.
    /// </summary>
    [TableAttribute(Name = "ZVIBERMESSAGE", PkField = "Z_PK")]
    public class ZVIBERMESSAGE
    {
        public ZVIBERMESSAGE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCONVERSATION")]
        public int? ZCONVERSATION { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZATTACHMENT")]
        public int? ZATTACHMENT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLIKESCOUNT")]
        public int? ZLIKESCOUNT { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZLIKESTYPE")]
        public int? ZLIKESTYPE { get; set; }

        /// <summary>
        /// The sender's ZPHONENUMBER Z_PK; 0 is the phone's own user.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZPHONENUMINDEX")]
        public int? ZPHONENUMINDEX { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZCALLSCOUNT")]
        public int? ZCALLSCOUNT { get; set; }

        /// <summary>
        /// Core Foundation seconds.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDATE")]
        public double? ZDATE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZTEXT")]
        public string ZTEXT { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCALLTYPE")]
        public string ZCALLTYPE { get; set; }

        /// <summary>
        /// "rich" marks a message with an attachment.
        /// </summary>
        [FieldAttribute(DataType = DataType.String, Name = "ZSYSTEMTYPE")]
        public string ZSYSTEMTYPE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZSTATE")]
        public string ZSTATE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZMETADATA")]
        public string ZMETADATA { get; set; }
    }
}
