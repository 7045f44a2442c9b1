/*
 * Row pairing a nullable person_id with two raw byte[] search keys.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class ABPersonSearchKey {
        public int? person_id {get;set;}
        public byte[] SearchKey {get;set;}
        public byte[] NameOnlySearchKey {get;set;}
    }
}
