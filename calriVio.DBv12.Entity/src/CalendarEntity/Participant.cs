/*
 * Represents a Participant row keyed by a required ROWID. Every other column is nullable: states
 * and flags as Int64, times as double, identifying and contact text as strings, and external_rep
 * as raw bytes.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.CalendarEntity
{
    public class Participant
    {
        public Int64 ROWID { get; set; }
        public Nullable<Int64> entity_type { get; set; }
        public Nullable<Int64> type { get; set; }
        public Nullable<Int64> status { get; set; }
        public Nullable<Int64> pending_status { get; set; }
        public Nullable<Int64> role { get; set; }
        public Nullable<Int64> identity_id { get; set; }
        public Nullable<Int64> owner_id { get; set; }
        /// <summary>
        /// Blob kept as raw bytes; no decoding happens here.
        /// </summary>
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        public string phone_number { get; set; }
        /// <summary>
        /// is_self is an Int64 rather than bool, so whatever integer the column holds passes
        /// through unchanged.
        /// </summary>
        public Nullable<Int64> is_self { get; set; }
        public string comment { get; set; }
        public Nullable<Int64> schedule_agent { get; set; }
        public Nullable<Int64> flags { get; set; }
        public Nullable<double> last_modified { get; set; }
        public Nullable<double> proposed_start_date { get; set; }
        public string invited_by { get; set; }
        public Nullable<Int64> proposed_start_date_status { get; set; }
        public Nullable<double> comment_last_modified { get; set; }
    }
}
