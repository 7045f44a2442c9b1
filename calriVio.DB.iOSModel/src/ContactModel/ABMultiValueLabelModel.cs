/*
 * Holds a single text value, null until set.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABMultiValueLabelModel
    {
        public string value
        {
            get;
            set;
        }
    }
}
