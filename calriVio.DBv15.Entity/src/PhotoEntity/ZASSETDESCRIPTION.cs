/*
 * Pairs an int? ZASSETATTRIBUTES with ZLONGDESCRIPTION text; both are nullable and unchecked.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZASSETDESCRIPTION
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZASSETATTRIBUTES { get; set; }
        public string ZLONGDESCRIPTION { get; set; }
    }
}
