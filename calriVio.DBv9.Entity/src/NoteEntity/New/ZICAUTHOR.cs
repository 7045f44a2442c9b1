/*
 * Author row of the newer notes layout, holding only numeric status, group and person columns.
 */
namespace calriVio.DBv9.Entity.NoteEntity.New
{
    public class ZICAUTHOR
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZSTATUS { get; set; }
        public long? ZGROUP { get; set; }
        public long? ZPERSON { get; set; }
    }
}
