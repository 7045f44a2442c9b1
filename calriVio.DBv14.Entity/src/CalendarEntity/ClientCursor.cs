/*
 * Keeps, for each client identifier and store, the latest consumed sequence number as long? and
 * timestamp as double?; Int64 and long are the same type.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ClientCursor
    {
        public Int64 ROWID { get; set; }
        public string client_identifier { get; set; }
        public System.Nullable<long> store_id { get; set; }
        public System.Nullable<long> latest_consumed_sequence_number { get; set; }
        public System.Nullable<Double> latest_consumed_timestamp { get; set; }
    }
}
