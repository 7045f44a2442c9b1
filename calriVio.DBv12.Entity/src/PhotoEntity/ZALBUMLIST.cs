/*
 * Row type for ZALBUMLIST: a key, a nullable identifier and reordering number, and a UUID string,
 * mapped by name through SqlSugar.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZALBUMLIST
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZIDENTIFIER { get; set; }
        public long? ZNEEDSREORDERINGNUMBER { get; set; }
        public string ZUUID { get; set; }
    }
}
