/*
 * Holds one file-system bookmark row: a resource column, a path string relative to a volume, and
 * the bookmark bytes, which are kept unparsed.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZFILESYSTEMBOOKMARK  
    {
        public ZFILESYSTEMBOOKMARK ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZRESOURCE {get;set;}
        public string ZPATHRELATIVETOVOLUME {get;set;}
        public byte [] ZBOOKMARKDATA {get;set;}

    }
}
