/*
 * Handle row keyed by Z_PK; ZNORMALIZEDVALUE is text, while ZVALUE stays a raw byte[].
 */
namespace calriVio.DBv15.Entity.CallHistoryEntity {
    public class ZHANDLE {
        public int Z_PK {get;set;}
        public int? Z_ENT {get;set;}
        public int? Z_OPT {get;set;}
        public int? ZTYPE {get;set;}
        public string ZNORMALIZEDVALUE {get;set;}
        public byte[] ZVALUE {get;set;}
    }
}
