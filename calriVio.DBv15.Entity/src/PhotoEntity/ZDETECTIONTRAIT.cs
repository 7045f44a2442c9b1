/*
 * Holds one detection-trait row with a non-null Z_PK, nullable integer type, value and detection
 * columns, and three nullable floats for duration, score and start time.
 */
namespace calriVio.DBv15.Entity.PhotoEntity
{
    public class ZDETECTIONTRAIT  
    {
        public ZDETECTIONTRAIT ()
        {
        }
	
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZTYPE {get;set;}
        public int? ZVALUE {get;set;}
        public int? ZDETECTION {get;set;}
        public float? ZDURATION {get;set;}
        public float? ZSCORE {get;set;}
        public float? ZSTARTTIME {get;set;}

    }
}
