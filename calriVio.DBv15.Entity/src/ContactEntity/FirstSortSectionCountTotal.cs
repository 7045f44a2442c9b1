/*
 * Like FirstSortSectionCount, but with a typed int? Type in place of StoreID; number stays object.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class FirstSortSectionCountTotal {
        public FirstSortSectionCountTotal() {}
        public object LanguageIndex {get;set;}
        public string Section {get;set;}
        public int? Type {get;set;}
        public object number {get;set;}
    }
}
