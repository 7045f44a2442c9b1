/*
 * Alarm row keyed by ROWID; trigger_date is a double? and trigger_interval an int?, with no
 * DateTime or TimeSpan conversion here.
 */
namespace calriVio.DBv15.Entity.CalendarEntity {
    public class Alarm {
        public int ROWID {get;set;}
        public double? trigger_date {get;set;}
        public int? trigger_interval {get;set;}
        public int? type {get;set;}
        public int? calendaritem_owner_id {get;set;}
        public int? calendar_owner_id {get;set;}
        public string external_id {get;set;}
        public string external_mod_tag {get;set;}
        public string external_id_tag {get;set;}
        /// <summary>
        /// external_rep and bookmark stay raw byte[] values.
        /// </summary>
        public byte[] external_rep {get;set;}
        public string UUID {get;set;}
        public int? proximity {get;set;}
        /// <summary>
        /// disabled and default_alarm are nullable ints, not bools, so callers must treat null and
        /// 0 as separate cases.
        /// </summary>
        public int? disabled {get;set;}
        public int? location_id {get;set;}
        public double? acknowledgedDate {get;set;}
        public int? default_alarm {get;set;}
        public int? orig_alarm_id {get;set;}
        public string email_address {get;set;}
        public byte[] bookmark {get;set;}
    }
}
