/*
 * Holds one face-print row: a non-null key Z_PK, nullable integer columns, and ZDATA as a raw byte
 * array that is never parsed here.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZDETECTEDFACEPRINT  
    {
        public ZDETECTEDFACEPRINT ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZFACEPRINTVERSION {get;set;}
        public int? ZFACE {get;set;}
        public byte [] ZDATA {get;set;}

    }
}
