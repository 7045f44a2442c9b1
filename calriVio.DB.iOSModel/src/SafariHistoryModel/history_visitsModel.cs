/*
 * Holds one visit row. The three bool fields default to false, and history_item is a plain long.
 */
namespace calriVio.DB.iOSModel.SafariHistoryModel
{
    public class history_visitsModel
    {
        public long id { get; set; }
        public long history_item { get; set; }
        public double visit_time { get; set; }
        public string title { get; set; }
        public bool load_successful { get; set; }
        public bool http_non_get { get; set; }
        public bool synthesized { get; set; }
        /// <summary>
        /// redirect_source and redirect_destination are the only nullable fields in the class, so
        /// null marks a missing value there.
        /// </summary>
        public long? redirect_source { get; set; }
        public long? redirect_destination { get; set; }
        public long origin { get; set; }
        public long generation { get; set; }
        public long attributes { get; set; }
        public long score { get; set; }
    }
}
