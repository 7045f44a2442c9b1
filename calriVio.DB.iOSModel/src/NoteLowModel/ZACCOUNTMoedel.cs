/*
 * Holds one ZACCOUNT row of the older notes format: three nullable integer columns and three text
 * columns, with Z_PK the only non-nullable value.
 */
namespace calriVio.DB.iOSModel.NoteLowModel
{
    public class ZACCOUNTMoedel
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZDIDCHOOSETOMIGRATE { get; set; }
        public long? ZTYPE { get; set; }
        public long? ZDEFAULTSTORE { get; set; }
        public string ZACCOUNTIDENTIFIER { get; set; }
        public string ZCONSTRAINTSPATH { get; set; }
        public string ZNAME { get; set; }
    }
}
