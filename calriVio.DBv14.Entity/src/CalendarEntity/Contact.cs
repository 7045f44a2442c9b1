/*
 * Ties an owner_id to a string contact_id, keyed by ROWID.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class Contact
    {
        public Int64 ROWID { get; set; }
        public System.Nullable<long> owner_id { get; set; }
        public string contact_id { get; set; }
    }
}
