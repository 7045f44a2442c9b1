/*
 * A description row that pairs a nullable integer ZASSETATTRIBUTES value with a long description
 * string.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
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
