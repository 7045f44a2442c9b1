/*
 * Same shape as FirstSortSectionCountTotal: a nullable int Type, a string Section, and untyped
 * LanguageIndex and number.
 */
using System;

namespace calriVio.DBv9.Entity.ContactEntity
{
    public class LastSortSectionCountTotal
    {
        public object LanguageIndex { get; set; }
        public string Section { get; set; } 
        public Nullable<int> Type { get; set; } 
        public object number { get; set; }
    }
}
