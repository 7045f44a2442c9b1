/*
 * Holds one group row keyed by the plain-long ROWID, with name, identifier, tag and UUID text, a
 * nullable StoreID and raw representation bytes.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABGroupModel
    {
        public long ROWID
        {
            get;
            set;
        }
        public string Name
        {
            get;
            set;
        }
        public string ExternalIdentifier
        {
            get;
            set;
        }
        public long? StoreID
        {
            get;
            set;
        }
        public string ExternalModificationTag
        {
            get;
            set;
        }
        /// <summary>
        /// Raw bytes held by reference; null when the row has no value.
        /// </summary>
        public byte[] ExternalRepresentation
        {
            get;
            set;
        }
        public string ExternalUUID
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
