/*
 * Count row in which LanguageIndex, StoreID and number are object, so callers check their runtime
 * type before use.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class FirstSortSectionCount {
        public FirstSortSectionCount() {}
        public object LanguageIndex {get;set;}
        public string Section {get;set;}
        public object StoreID {get;set;}
        public object number {get;set;}
    }
}
