/*
 * Holds one row with start and end times as double, a url string and a generation counter.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_tombstonesModel
    {
        public long id { get; set; }
        public double start_time { get; set; }
        public double end_time { get; set; }
        public string url { get; set; }
        public long generation { get; set; }
    }
}
