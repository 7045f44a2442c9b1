/*
 * Row type for history_events. The event_type and pending_listeners columns are text, and value
 * holds raw bytes that nothing here parses.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_events
    {
        public long id { get; set; }
        public string event_type { get; set; }
        public double event_time { get; set; }
        public string pending_listeners { get; set; }
        public byte[] value { get; set; }
    }
}
