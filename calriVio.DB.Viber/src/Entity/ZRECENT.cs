using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    /// <summary>
    /// Maps one entry of the call list. ZRECENTSLINE holds the Z_PK of the line with the number
    /// called.
    /// </summary>
    [TableAttribute(Name = "ZRECENT", PkField = "Z_PK")]
    public class ZRECENT
    {
        public ZRECENT()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.Int, Name = "ZRECENTSLINE")]
        public int? ZRECENTSLINE { get; set; }

        /// <summary>
        /// Seconds.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDURATION")]
        public int? ZDURATION { get; set; }

        /// <summary>
        /// Core Foundation seconds.
        /// </summary>
        [FieldAttribute(DataType = DataType.Int, Name = "ZDATE")]
        public double? ZDATE { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZCALLTYPE")]
        public string ZCALLTYPE { get; set; }
    }
}
