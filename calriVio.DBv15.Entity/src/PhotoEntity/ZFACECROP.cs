/*
 * Holds one face-crop row: cloud state and type codes, nullable integer columns named for an
 * asset, a face and a person, two UUID strings, and a ZRESOURCEDATA byte array that is never
 * parsed here.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZFACECROP  
    {
        public ZFACECROP ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZCLOUDDELETESTATE {get;set;}
        public int? ZCLOUDLOCALSTATE {get;set;}
        public int? ZCLOUDTYPE {get;set;}
        public int? ZSTATE {get;set;}
        public int? ZTYPE {get;set;}
        public int? ZASSET {get;set;}
        public int? ZFACE {get;set;}
        public int? ZPERSON {get;set;}
        public string ZINVALIDMERGECANDIDATEPERSONUUID {get;set;}
        public string ZUUID {get;set;}
        public byte [] ZRESOURCEDATA {get;set;}

    }
}
