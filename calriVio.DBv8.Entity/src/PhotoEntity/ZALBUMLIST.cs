/*
 * An album-list row with a non-nullable key, nullable integers and a UUID string, held as plain
 * properties only.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZALBUMLIST
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZIDENTIFIER { get; set; }
        public int? ZNEEDSREORDERINGNUMBER { get; set; }
        public string ZUUID { get; set; }
    }
}
