/*
 * Same shape as FirstSortSectionCount: LanguageIndex, StoreID and number are untyped object
 * values.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class LastSortSectionCount {
        public LastSortSectionCount() {}
        public object LanguageIndex {get;set;}
        public string Section {get;set;}
        public object StoreID {get;set;}
        public object number {get;set;}
    }
}
