/*
 * Holds one section count; LanguageIndex, StoreID and number are untyped objects that need casts.
 */
namespace calriVio.DBv9.Entity.ContactEntity
{
    public class FirstSortSectionCount
    {
        public object LanguageIndex { get; set; }
        public string Section { get; set; } 
        public object StoreID { get; set; } 
        public object number { get; set; }
    }
}
