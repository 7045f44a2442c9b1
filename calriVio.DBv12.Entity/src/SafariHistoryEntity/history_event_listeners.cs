/*
 * Row type for history_event_listeners: a listener name with its last_seen double.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_event_listeners
    {
        public string listener_name { get; set; }
        public double last_seen { get; set; }
    }
}
