/*
 * Attachment change row with no key. It repeats owner_id, external_id, external_mod_tag and UUID
 * from Attachment and adds store_id and calendar_id.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class AttachmentChanges {
        public int? record {get;set;}
        public int? type {get;set;}
        public int? sequence_number {get;set;}
        public int? owner_id {get;set;}
        public string external_id {get;set;}
        public string external_mod_tag {get;set;}
        public string UUID {get;set;}
        public int? store_id {get;set;}
        public int? calendar_id {get;set;}
    }
}
