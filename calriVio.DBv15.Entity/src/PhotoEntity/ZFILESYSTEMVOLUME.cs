/*
 * Holds one file-system volume row: a non-null key, two nullable integers, and name and UUID
 * strings passed through as stored.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZFILESYSTEMVOLUME  
    {
        public ZFILESYSTEMVOLUME ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public string ZNAME {get;set;}
        public string ZUUID {get;set;}
        public string ZVOLUMEUUIDSTRING {get;set;}

    }
}
