/*
 * Lookup row pairing a required Z_PK with one ZNAME string that may be null.
 */
namespace calriVio.DBv12.Entity.NoteEntity.New
{
    public class ATRANSACTIONSTRING
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZNAME { get; set; }
    }
}
