/*
 * Matches FirstSortSectionCount in shape: a string Section plus untyped LanguageIndex, StoreID and
 * number.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class LastSortSectionCount
    {
        public object LanguageIndex { get; set; }
        public string Section { get; set; } 
        public object StoreID { get; set; } 
        public object number { get; set; }
    }
}
