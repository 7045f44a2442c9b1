/*
 * Holds one Section text with LanguageIndex, StoreID and number typed object, so they keep
 * whatever runtime type was stored and need a cast before use.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class FirstSortSectionCountModel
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
        public object StoreID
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
