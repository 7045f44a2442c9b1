/*
 * Row type for ZASSETDESCRIPTION: a nullable ZASSETATTRIBUTES number beside a long description
 * string.
 */
namespace calriVio.DBv12.Entity.PhotoEntity
{
    public class ZASSETDESCRIPTION
    {
        public long Z_PK { get; set; }
        public long? Z_ENT { get; set; }
        public long? Z_OPT { get; set; }
        public long? ZASSETATTRIBUTES { get; set; }
        public string ZLONGDESCRIPTION { get; set; }
    }
}
