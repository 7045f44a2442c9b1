/*
 * A keyword row of a non-nullable key, two nullable integers, a title string and a UUID string.
 */
namespace calriVio.DBv8.Entity.PhotoEntity
{
    public class ZKEYWORD
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public string ZTITLE { get; set; }
        public string ZUUID { get; set; }
    }
}
