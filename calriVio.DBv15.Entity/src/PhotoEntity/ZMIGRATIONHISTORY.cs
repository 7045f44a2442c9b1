/*
 * Holds one migration-history row: source and target model versions, migration type, origin and
 * rebuild-reason codes, an OS version string, a store UUID, a raw double date, and global key
 * values as unparsed bytes.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZMIGRATIONHISTORY  
    {
        public ZMIGRATIONHISTORY ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZFORCEREBUILDREASON {get;set;}
        public int? ZINDEX {get;set;}
        public int? ZMIGRATIONTYPE {get;set;}
        public int? ZMODELVERSION {get;set;}
        public int? ZORIGIN {get;set;}
        public int? ZSOURCEMODELVERSION {get;set;}
        public double? ZMIGRATIONDATE {get;set;}
        public string ZOSVERSION {get;set;}
        public string ZSTOREUUID {get;set;}
        public byte [] ZGLOBALKEYVALUES {get;set;}

    }
}
