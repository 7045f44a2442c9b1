/*
 * Holds one key-value setting row: ZKEY names the entry, a ZTYPE code sits beside it, and separate
 * columns hold a boolean, integer, date, floating, string or opaque byte value. This class never
 * checks which column is filled.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZGLOBALKEYVALUE  
    {
        public ZGLOBALKEYVALUE ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZBOOLVALUE {get;set;}
        public int? ZINTEGERVALUE {get;set;}
        public int? ZTYPE {get;set;}
        public double? ZDATEVALUE {get;set;}
        public float? ZDOUBLEVALUE {get;set;}
        public string ZKEY {get;set;}
        public string ZSTRINGVALUE {get;set;}
        public byte [] ZANYVALUE {get;set;}

    }
}
