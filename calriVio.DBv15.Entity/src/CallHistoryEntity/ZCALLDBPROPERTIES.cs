/*
 * Call-database properties row keyed by Z_PK. The timer values are float?, which keeps about seven
 * significant digits, so 1234567.8 is stored as 1234567.75.
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity {
    public class ZCALLDBPROPERTIES {
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public float? ZTIMER_ALL {get;set;}
        public float? ZTIMER_INCOMING {get;set;}
        public float? ZTIMER_LAST {get;set;}
        public float? ZTIMER_LIFETIME {get;set;}
        public float? ZTIMER_OUTGOING {get;set;}
    }
}
