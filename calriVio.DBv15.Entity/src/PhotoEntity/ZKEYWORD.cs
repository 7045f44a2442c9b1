/*
 * Holds one keyword row: a non-null key, two nullable integers, and title, shortcut and UUID
 * strings with no checks.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZKEYWORD  
    {
        public ZKEYWORD ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public string ZSHORTCUT {get;set;}
        public string ZTITLE {get;set;}
        public string ZUUID {get;set;}

    }
}
