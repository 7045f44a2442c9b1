using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    /// <summary>
    /// Maps one line of the call list. ZPHONENUMBER holds the number's text, matched against
    /// ZPHONENUMBER.ZPHONE.
    /// </summary>
    [TableAttribute(Name = "ZRECENTSLINE", PkField = "Z_PK")]
    public class ZRECENTSLINE
    {
        public ZRECENTSLINE()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZPHONENUMBER")]
        public string ZPHONENUMBER { get; set; }
    }
}
