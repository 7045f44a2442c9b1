/*
 * Holds one listener row: a name string and a double time that defaults to 0.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_event_listenersModel
    {
        public string listener_name { get; set; }
        public double last_seen { get; set; }

    }
}
