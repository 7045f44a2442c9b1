/*
 * One account row of the older notes layout. Every column except Z_PK may be null, including ZTYPE
 * and ZDEFAULTSTORE.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZACCOUNT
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
