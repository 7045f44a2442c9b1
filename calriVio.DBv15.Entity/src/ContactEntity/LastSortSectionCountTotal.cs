/*
 * Same shape as FirstSortSectionCountTotal: object LanguageIndex and number, string Section and
 * int? Type.
 */
namespace calriVio.DBv15.Entity.ContactEntity {
    public class LastSortSectionCountTotal {
        public LastSortSectionCountTotal() {}
        public object LanguageIndex {get;set;}
        public string Section {get;set;}
        public int? Type {get;set;}
        public object number {get;set;}
    }
}
