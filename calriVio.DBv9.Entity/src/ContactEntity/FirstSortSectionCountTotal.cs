/*
 * Like FirstSortSectionCount, but with a nullable int Type instead of StoreID; the other values
 * stay untyped.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class FirstSortSectionCountTotal
    {
        public object LanguageIndex { get; set; }
        public string Section { get; set; } 
        public Nullable<int> Type { get; set; } 
        public object number { get; set; }
    }
}
