/*
 * Same shape as FirstSortSectionCountTotalModel: an int? Type replaces StoreID, and LanguageIndex
 * and number stay typed object.
 */
using System;

namespace calriVio.DB.iOSModel.ContactModel
{
    public class LastSortSectionCountTotalModel
    {
        public object LanguageIndex
        {
            get;
            set;
        }
        public string Section
        {
            get;
            set;
        }
        public int? Type
        {
            get;
            set;
        }
        public object number
        {
            get;
            set;
        }
    }
}
