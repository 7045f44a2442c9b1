/*
 * Holds one event row with a required id and time, a string of pending listeners and a byte array
 * payload.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_eventsModel
    {
        public long id { get; set; }
        public string event_type { get; set; }
        public double event_time { get; set; }
        public string pending_listeners { get; set; }
        public byte[] value { get; set; }
    }
}
