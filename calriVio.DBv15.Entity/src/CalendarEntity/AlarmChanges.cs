/*
 * Alarm change row with no key. It repeats Alarm's owner IDs, external_id and UUID, adds store_id
 * and calendar_id, and leaves every field nullable.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class AlarmChanges {
        public int? record {get;set;}
        public int? type {get;set;}
        public int? sequence_number {get;set;}
        public int? calendaritem_owner_id {get;set;}
        public int? calendar_owner_id {get;set;}
        public string external_id {get;set;}
        public int? store_id {get;set;}
        public int? calendar_id {get;set;}
        public string UUID {get;set;}
    }
}
