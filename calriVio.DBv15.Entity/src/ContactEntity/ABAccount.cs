/*
 * Account row keyed by a non-nullable ROWID; Flags and DefaultSourceID are nullable numbers that
 * this class does not decode.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABAccount {
        public int ROWID {get;set;}
        public string AccountIdentifier {get;set;}
        public int? Flags {get;set;}
        public int? DefaultSourceID {get;set;}
        public string guid {get;set;}
    }
}
