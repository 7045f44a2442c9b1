/*
 * Maps a client identifier string to one nullable sequence number.
 */
using System;

namespace calriVio.DBv14.Entity.CalendarEntity
{
    public class ClientSequence
    {
        public string client_identifier { get; set; }
        public System.Nullable<long> sequence_number { get; set; }
    }
}
