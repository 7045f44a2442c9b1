/*
 * Calendar change row with no key. title, flags and color are int? here, while Calendar stores
 * title and color as strings, so those values can't be copied across directly. old_flags sits
 * beside flags.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class CalendarChanges {
        public int? record {get;set;}
        public int? type {get;set;}
        public int? sequence_number {get;set;}
        public int? store_id {get;set;}
        public int? title {get;set;}
        public int? flags {get;set;}
        public int? color {get;set;}
        public string external_id {get;set;}
        public string external_id_tag {get;set;}
        public int? display_order {get;set;}
        public string UUID {get;set;}
        public int? old_flags {get;set;}
    }
}
