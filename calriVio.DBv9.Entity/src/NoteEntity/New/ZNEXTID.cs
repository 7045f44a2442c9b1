/*
 * Counter row identical in shape to the one in the Low namespace.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZNEXTID
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTER { get; set; }
    }
}
