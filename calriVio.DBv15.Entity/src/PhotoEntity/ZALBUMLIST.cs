/*
 * Carries one album list row as plain settable properties; only Z_PK is non-nullable, so every
 * other column can read back as null.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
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
