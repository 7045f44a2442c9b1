/*
 * Lists one sharee of an owner row with identity_id, long? status and access_level, external sync
 * ids and an opaque external_rep blob.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Sharee
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string external_id { get; set; }
        public byte[] external_rep { get; set; }
        public string UUID { get; set; }
        public System.Nullable<long> identity_id { get; set; }
        public System.Nullable<long> status { get; set; }
        public System.Nullable<long> access_level { get; set; }
}
}
