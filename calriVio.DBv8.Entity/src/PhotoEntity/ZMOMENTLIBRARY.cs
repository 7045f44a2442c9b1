/*
 * Only the three shared key columns, of which Z_PK alone is non-nullable.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZMOMENTLIBRARY
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
    }
}
