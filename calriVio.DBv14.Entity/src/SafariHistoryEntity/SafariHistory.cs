/*
 * Maps the browser history SQLite tables onto SqlSugar property classes. history_items holds one
 * row per URL, history_visits holds one row per visit that points back at an item by id, and
 * history_items_to_tags joins items to history_tags. Unlike the other entity classes, most value
 * columns here are non-nullable, and one column asks SqlSugar to transcode its text.
 */
using SqlSugar;

namespace calriVio.DBv14.Entity.SafariHistoryEntity
{
    public class history_client_versions
    {
        public long client_version { get; set; }
        public double last_seen { get; set; }
    }


    public class history_events
    {
        public long id { get; set; }
        public string event_type { get; set; }
        public double event_time { get; set; }
        public string pending_listeners { get; set; }
        /// <summary>
        /// The event payload is a blob left undecoded.
        /// </summary>
        public byte[] value { get; set; }
    }


    public class history_event_listeners
    {
        public string listener_name { get; set; }
        public double last_seen { get; set; }
    }


    public class history_items
    {
        public long id { get; set; }
        public string url { get; set; }
        public string domain_expansion { get; set; }
        /// <summary>
        /// This total is stored in the table, not counted here from history_visits rows.
        /// </summary>
        public long visit_count { get; set; }
        /// <summary>
        /// The packed visit-count and trigger data arrive as bytes for the caller to decode.
        /// </summary>
        public byte[] daily_visit_counts { get; set; }
        public byte[] weekly_visit_counts { get; set; }
        public byte[] autocomplete_triggers { get; set; }
        /// <summary>
        /// This flag is kept as a long, unlike the bool columns in history_visits, so callers test
        /// it for non-zero.
        /// </summary>
        public long should_recompute_derived_visit_counts { get; set; }
        public long visit_count_score { get; set; }
    }


    public class history_items_to_tags
    {
        public long history_item { get; set; }
        public long tag_id { get; set; }
        public double timestamp { get; set; }
    }


    public class history_tags
    {
        public long id { get; set; }
        public long type { get; set; }
        public long level { get; set; }
        public string identifier { get; set; }
        public string title { get; set; }
        public double modification_timestamp { get; set; }
        public long item_count { get; set; }
    }


    public class history_tombstones
    {
        public long id { get; set; }
        public double start_time { get; set; }
        public double end_time { get; set; }
        /// <summary>
        /// IsTranscoding makes SqlSugar convert this column's text when writing and reading it, so
        /// a tombstone url goes through that conversion while every other string in these classes
        /// is taken as is.
        /// </summary>
        [SugarColumn(IsTranscoding =true)]
        public string url { get; set; }
        public long generation { get; set; }
    }

    public class history_visits
    {
        public long id { get; set; }
        /// <summary>
        /// Matches the history_items.id of the visited URL.
        /// </summary>
        public long history_item { get; set; }
        public double visit_time { get; set; }
        public string title { get; set; }
        /// <summary>
        /// SQLite keeps these as integers, and they are read into bool.
        /// </summary>
        public bool load_successful { get; set; }
        public bool http_non_get { get; set; }
        public bool synthesized { get; set; }
        /// <summary>
        /// Nullable because a visit may have no redirect; when set, each holds another
        /// history_visits.id.
        /// </summary>
        public long? redirect_source { get; set; }
        public long? redirect_destination { get; set; }
        public long origin { get; set; }
        public long generation { get; set; }
        public long attributes { get; set; }
        public long score { get; set; }
    }


    public class metadata
    {
        public string key { get; set; }
        /// <summary>
        /// Typed object so a value of any SQLite storage class passes through unconverted.
        /// </summary>
        public object value { get; set; }
    }


    public class sqlite_sequence
    {
        public object name { get; set; }
        public object seq { get; set; }
    }


}
