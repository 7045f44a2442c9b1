/*
 * Holds one alarm change entry with every column nullable, so record, type and sequence_number
 * read as null rather than 0 when absent. Beside the owner ids it carries store_id, calendar_id
 * and the text external_id and UUID.
 */
namespace calriVio.DB.iOSModel.CalendarModel
{
    public class AlarmChangesModel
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
        public long? calendaritem_owner_id
        {
            get;
            set;
        }
        public long? calendar_owner_id
        {
            get;
            set;
        }
        public string external_id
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
        public string UUID
        {
            get;
            set;
        }
    }
}
