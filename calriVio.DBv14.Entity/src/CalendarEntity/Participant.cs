/*
 * Describes one participant of an owner row: type, status, role and flags as long?, text fields
 * for email, phone and comment, and proposed start details.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Participant
    {
        public long ROWID { get; set; }
        public System.Nullable<long> entity_type { get; set; }
        public System.Nullable<long> type { get; set; }
        public System.Nullable<long> status { get; set; }
        /// <summary>
        /// status and pending_status are separate columns, so a pending value can be set without
        /// overwriting the current one.
        /// </summary>
        public System.Nullable<long> pending_status { get; set; }
        public System.Nullable<long> role { get; set; }
        public System.Nullable<long> identity_id { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
        public System.Nullable<long> is_self { get; set; }
        public string comment { get; set; }
        public System.Nullable<long> schedule_agent { get; set; }
        public System.Nullable<long> flags { get; set; }
        public System.Nullable<double> last_modified { get; set; }
        /// <summary>
        /// proposed_start_date is a double? time, while proposed_start_date_status is a long? code;
        /// nothing here keeps the two consistent.
        /// </summary>
        public System.Nullable<double> proposed_start_date { get; set; }
        public string invited_by { get; set; }
        public System.Nullable<long> proposed_start_date_status { get; set; }
        public System.Nullable<double> comment_last_modified { get; set; }

    }
}
