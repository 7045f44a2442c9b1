/*
 * Holds one ZSTORE row: a nullable ZACCOUNT integer and three text columns, including ZSYNCANCHOR.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZSTOREModel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZEXTERNALIDENTIFIER { get; set; }
        public string ZNAME { get; set; }
        public string ZSYNCANCHOR { get; set; }
    }
}
