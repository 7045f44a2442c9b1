/*
 * Row holding a zone name, a nullable ZACCOUNT number and a change token kept as raw bytes.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICSERVERCHANGETOKEN
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZACCOUNT { get; set; }
        public string ZZONENAME { get; set; }
        public byte[] ZCKSERVERCHANGETOKEN { get; set; }
    }
}
