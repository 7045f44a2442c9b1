using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    /// <summary>
    /// Maps one phone number of a member. ZMEMBER holds the Z_PK of the owning ZMEMBER row; the
    /// Z_PK is the phone number index that messages name in ZPHONENUMINDEX.
    /// </summary>
    [TableAttribute(Name = "ZPHONENUMBER", PkField = "Z_PK")]
    public class ZPHONENUMBER
    {
        public ZPHONENUMBER()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZMEMBER")]
        public int? ZMEMBER { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPHONE")]
        public string ZPHONE { get; set; }
    }
}
