/*
 * Lists consumed entries for a client by entity class, entity id, change id and sequence number;
 * with no key property, rows have no unique handle here.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ClientCursorConsumed
    {
        public string client_identifier { get; set; }
        public System.Nullable<long> consumed_entity_class { get; set; }
        public System.Nullable<long> consumed_entity_id { get; set; }
        public System.Nullable<long> consumed_change_id { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
    }
}
