/*
 * Holds one change-log row for a participant. It copies owner_id, UUID, email and comment and adds
 * store_id and calendar_id. It has no key and all columns are nullable, so two rows may hold
 * identical values.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class ParticipantChanges
    {
        public Nullable<int> record { get; set; }
        public Nullable<int> type { get; set; }
        public Nullable<int> sequence_number { get; set; }
        public Nullable<int> entity_type { get; set; }
        public Nullable<int> owner_id { get; set; }
        public string UUID { get; set; }
        public string email { get; set; }
        public string comment { get; set; }
        public Nullable<int> store_id { get; set; }
        public Nullable<int> calendar_id { get; set; }
    }
}
