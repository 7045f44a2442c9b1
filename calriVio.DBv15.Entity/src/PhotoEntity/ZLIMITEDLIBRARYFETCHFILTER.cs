/*
 * Holds one limited-library fetch-filter row: an application identifier string, a requirement
 * string, and filter data as an unparsed byte array.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZLIMITEDLIBRARYFETCHFILTER  
    {
        public ZLIMITEDLIBRARYFETCHFILTER ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public string ZAPPLICATIONIDENTIFIER {get;set;}
        public string ZDESIGNATEDREQUIREMENT {get;set;}
        public byte [] ZFETCHFILTERDATA {get;set;}

    }
}
