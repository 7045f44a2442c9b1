/*
 * Group row keyed by ROWID; Name and the External* fields are plain strings, and
 * ExternalRepresentation is kept as an unparsed byte[].
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABGroup {
        public int ROWID {get;set;}
        public string Name {get;set;}
        public string ExternalIdentifier {get;set;}
        public int? StoreID {get;set;}
        public string ExternalModificationTag {get;set;}
        public byte[] ExternalRepresentation {get;set;}
        public string ExternalUUID {get;set;}
        public string guid {get;set;}
    }
}
