/*
 * Holds one sharee row keyed by ROWID that links owner_id and identity_id, with status and
 * access_level as nullable ints.
 */
using System;

namespace calriVio.DBv8.Entity.CalendarEntity
{
    public class Sharee
    {
        public int ROWID { get; set; }
        public Nullable<int> owner_id { get; set; }
        public string external_id { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public Nullable<int> identity_id { get; set; }
        public Nullable<int> status { get; set; }
        public Nullable<int> access_level { get; set; }
    }
}
