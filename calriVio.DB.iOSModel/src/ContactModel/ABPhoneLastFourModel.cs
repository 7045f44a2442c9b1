/*
 * Pairs a plain-long multivalue_id, 0 until set, with a text value.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPhoneLastFourModel
    {
        public long multivalue_id
        {
            get;
            set;
        }
        public string value
        {
            get;
            set;
        }
    }
}
