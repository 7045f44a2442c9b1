/*
 * Group row; ZSHARETIMESTAMP is a long? here, unlike the double date columns elsewhere.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICGROUP
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSHARETIMESTAMP { get; set; }
        public long? ZNOTES { get; set; }
        public string ZIDENTIFIER { get; set; }
    }
}
