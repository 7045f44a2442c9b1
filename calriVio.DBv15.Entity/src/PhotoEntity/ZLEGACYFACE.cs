/*
 * Holds one legacy face row: an identifier, an asset column, an album UUID string, and a rectangle
 * kept as raw, undecoded bytes.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZLEGACYFACE  
    {
        public ZLEGACYFACE ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZIDENTIFIER {get;set;}
        public int? ZASSET {get;set;}
        public string ZALBUMUUID {get;set;}
        public byte [] ZRELATIVERECTVALUE {get;set;}

    }
}
