/*
 * An ordering row in which ZORDERVALUE sits beside the album and asset values. Each of those
 * values is paired with a Z16_ or Z23_ variant, and all of them are nullable ints.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZASSETTOALBUMORDER
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZORDERVALUE { get; set; }
        public int? ZALBUM { get; set; }
        public int? Z16_ALBUM { get; set; }
        public int? ZASSET { get; set; }
        public int? Z23_ASSET { get; set; }
    }
}
