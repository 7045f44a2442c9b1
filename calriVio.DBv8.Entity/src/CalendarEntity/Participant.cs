/*
 * Holds one participant row keyed by ROWID. An email string and an identity_id link are kept side
 * by side, and nothing here keeps them consistent with each other.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Participant
    {
        public int ROWID { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> type { get; set; }
        /// <summary>
        /// status and pending_status are separate nullable ints, so a row can carry one without the
        /// other.
        /// </summary>
        public Nullable<int> status { get; set; }
        public Nullable<int> pending_status { get; set; }
        public Nullable<int> role { get; set; }
        public Nullable<int> identity_id { get; set; }
        public Nullable<int> owner_id { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        /// <summary>
        /// is_self is a nullable int rather than a bool.
        /// </summary>
        public Nullable<int> is_self { get; set; }
        public string comment { get; set; }
        public Nullable<int> schedule_agent { get; set; }
        public Nullable<int> flags { get; set; }
        public Nullable<double> last_modified { get; set; }
        public Nullable<double> comment_last_modified { get; set; }
    }
}
