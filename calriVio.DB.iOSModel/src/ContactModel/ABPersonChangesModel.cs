/*
 * Holds one change entry for a contact with every column nullable, so record, type and
 * sequence_number read as null rather than 0 when absent. Image, PersonLink and Changes are plain
 * numbers here, not data or objects, so they hold whatever long the row stores.
 */
namespace calriVio.DB.iOSModel.ContactModel
{
    public class ABPersonChangesModel
    {
        public long? record
        {
            get;
            set;
        }
        public long? type
        {
            get;
            set;
        }
        public long? sequence_number
        {
            get;
            set;
        }
        public long? Image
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
        public long? PersonLink
        {
            get;
            set;
        }
        public string guid
        {
            get;
            set;
        }
        public long? Changes
        {
            get;
            set;
        }
    }
}
