/*
 * Matches FirstSortSectionCountModel, except that Type, an int? rather than a long?, takes the
 * place of StoreID; LanguageIndex and number stay typed object.
 */
using System;

namespace calriVio.DB.iOSModel.ContactModel
{
    public class FirstSortSectionCountTotalModel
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
