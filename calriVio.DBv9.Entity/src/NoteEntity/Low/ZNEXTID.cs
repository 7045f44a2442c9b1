/*
 * Counter row; the same shape also exists under the New namespace.
 */
namespace calriVio.DBv9.Entity.NoteEntity.Low
{
    public class ZNEXTID
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZCOUNTER { get; set; }
    }
}
