/*
 * Store row keyed by ROWID. Enabled and Capabilities are nullable ints rather than bools, and
 * SyncData is an unparsed byte[]. LastSyncDate is kept as a string with no date parsing.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABStore {
        public int ROWID {get;set;}
        public string Name {get;set;}
        public string ExternalIdentifier {get;set;}
        public int? Type {get;set;}
        public string ConstraintsPath {get;set;}
        public string ExternalModificationTag {get;set;}
        public string ExternalSyncTag {get;set;}
        public string StoreInternalIdentifier {get;set;}
        public int? AccountID {get;set;}
        public int? Enabled {get;set;}
        public byte[] SyncData {get;set;}
        public int? MeIdentifier {get;set;}
        public int? Capabilities {get;set;}
        public string guid {get;set;}
        public string LastSyncDate {get;set;}
    }
}
