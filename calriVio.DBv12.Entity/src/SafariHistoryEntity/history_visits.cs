/*
 * Row type for history_visits. Its three bool flag properties are false on a new instance, and
 * only the two redirect columns are nullable.
 */
namespace calriVio.DBv12.Entity.SafariHistoryEntity
{
    public class history_visits
    {
        public long id { get; set; }
        public long history_item { get; set; }
        public double visit_time { get; set; }
        public string title { get; set; }
        public bool load_successful { get; set; }
        public bool http_non_get { get; set; }
        public bool synthesized { get; set; }
        public long? redirect_source { get; set; }
        public long? redirect_destination { get; set; }
        public long origin { get; set; }
        public long generation { get; set; }
        public long attributes { get; set; }
        public long score { get; set; }
    }
}
