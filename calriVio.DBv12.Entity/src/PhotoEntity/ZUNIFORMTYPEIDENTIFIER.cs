/*
 * Maps a lookup row that pairs a required Z_PK with one identifier string.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZUNIFORMTYPEIDENTIFIER
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public string ZIDENTIFIER { get; set; }
    }
}
