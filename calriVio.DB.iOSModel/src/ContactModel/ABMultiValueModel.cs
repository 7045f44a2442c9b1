/*
 * Holds one multi-value entry keyed by the plain-long UID. record_id, property, identifier and
 * label are nullable longs, so any of them may be null, and value and guid are text.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABMultiValueModel
    {
        public long UID
        {
            get;
            set;
        }

        public long? record_id
        {
            get;
            set;
        }

        public long? property
        {
            get;
            set;
        }

        public long? identifier
        {
            get;
            set;
        }

        /// <summary>
        /// A long?, not text, so it holds a number rather than a label string.
        /// </summary>
        public long? label
        {
            get;
            set;
        }

        public string value
        {
            get;
            set;
        }

        public string guid
        {
            get;
            set;
        }

    }
}
