using calriVio.DB.DataAccessBase.Attributes;

namespace calriVio.DB.Viber.Entity
{
    /// <summary>
    /// Maps a Viber member (a chat partner). ZCONVERSATION.ZINTERLOCUTOR and ZPHONENUMBER.ZMEMBER
    /// hold its Z_PK.
    /// </summary>
    [TableAttribute(Name = "ZMEMBER", PkField = "Z_PK")]
    public class ZMEMBER
    {
        public ZMEMBER()
        {
        }

        [FieldAttribute(DataType = DataType.Int, Name = "Z_PK")]
        public int Z_PK { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZDISPLAYFULLNAME")]
        public string ZDISPLAYFULLNAME { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZICONID")]
        public string ZICONID { get; set; }

        [FieldAttribute(DataType = DataType.String, Name = "ZNAME")]
        public string ZNAME { get; set; }
    }
}
