/*
 * Same shape as FirstSortSectionCountModel: Section text plus LanguageIndex, StoreID and number
 * typed object, each needing a cast before use.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class LastSortSectionCountModel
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
