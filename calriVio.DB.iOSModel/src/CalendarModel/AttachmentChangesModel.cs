/*
 * Holds one attachment change entry with every column nullable: record, type, sequence_number,
 * owner_id, store_id and calendar_id as longs, and external_id, external_mod_tag and UUID as text.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    public class AttachmentChangesModel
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
        public long? owner_id
        {
            get;
            set;
        }
        public string external_id
        {
            get;
            set;
        }
        public string external_mod_tag
        {
            get;
            set;
        }
        public string UUID
        {
            get;
            set;
        }
        public long? store_id
        {
            get;
            set;
        }
        public long? calendar_id
        {
            get;
            set;
        }
    }
}
