/*
 * Holds one face group row in which ZKEYFACE and ZASSOCIATEDPERSON are bare int? numbers, and
 * ZUNNAMEDFACECOUNT is stored as read rather than counted here.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZDETECTEDFACEGROUP
    {
        public int Z_PK { get; set; }
        public int? Z_ENT { get; set; }
        public int? Z_OPT { get; set; }
        public int? ZPERSONBUILDERSTATE { get; set; }
        public int? ZUNNAMEDFACECOUNT { get; set; }
        public int? ZASSOCIATEDPERSON { get; set; }
        public int? ZKEYFACE { get; set; }
        public string ZUUID { get; set; }
    }
}
