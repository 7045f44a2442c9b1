/*
 * Mirrors the browser history store as plain column classes with empty constructors and
 * auto-properties, filled by a row reader by name. Unlike the other stores, most numeric columns
 * here are non-nullable. A reader therefore cannot store null in them, and unset ones read as 0 or
 * false.
 */
namespace calriVio.DBv15.Entity.SafariHistoryEntity
{
    /// <summary>
    /// history_client_versions and history_event_listeners have no id column; each row is
    /// identified only by client_version or listener_name.
    /// </summary>
    public class history_client_versions
    {
        public history_client_versions()
        {
        }

        public int client_version { get; set; }
        public double last_seen { get; set; }

    }

    public class history_events
    {
        public history_events()
        {
        }

        public int id { get; set; }
        public string event_type { get; set; }
        public double event_time { get; set; }
        public string pending_listeners { get; set; }
        /// <summary>
        /// value is a raw blob whose layout is not interpreted here, even though event_type is a
        /// readable string.
        /// </summary>
        public byte[] value { get; set; }

    }

    public class history_event_listeners
    {
        public history_event_listeners()
        {
        }

        public string listener_name { get; set; }
        public double last_seen { get; set; }

    }

    public class history_items
    {
        public history_items()
        {
        }

        public int id { get; set; }
        public string url { get; set; }
        public string domain_expansion { get; set; }
        public int visit_count { get; set; }
        /// <summary>
        /// daily_visit_counts, weekly_visit_counts and autocomplete_triggers are raw blobs with no
        /// counts unpacked from them; visit_count is held as its own separate column.
        /// </summary>
        public byte[] daily_visit_counts { get; set; }
        public byte[] weekly_visit_counts { get; set; }
        public byte[] autocomplete_triggers { get; set; }
        public int should_recompute_derived_visit_counts { get; set; }
        public int visit_count_score { get; set; }
        public int status_code { get; set; }

    }

    public class history_items_to_tags
    {
        public history_items_to_tags()
        {
        }

        /// <summary>
        /// history_item and tag_id are plain ints and no object links are built, so joining this
        /// table with history_items and history_tags is left to the caller.
        /// </summary>
        public int history_item { get; set; }
        public int tag_id { get; set; }
        public double timestamp { get; set; }

    }

    public class history_tags
    {
        public history_tags()
        {
        }

        public int id { get; set; }
        public int type { get; set; }
        public int level { get; set; }
        public string identifier { get; set; }
        public string title { get; set; }
        public double modification_timestamp { get; set; }
        public int item_count { get; set; }

    }

    public class history_tombstones
    {
        public history_tombstones()
        {
        }

        public int id { get; set; }
        public double start_time { get; set; }
        public double end_time { get; set; }
        public string url { get; set; }
        public int generation { get; set; }

    }

    public class history_visits
    {
        public history_visits()
        {
        }

        public int id { get; set; }
        public int history_item { get; set; }
        public double visit_time { get; set; }
        public string title { get; set; }
        public bool load_successful { get; set; }
        public bool http_non_get { get; set; }
        public bool synthesized { get; set; }
        /// <summary>
        /// redirect_source and redirect_destination are the only nullable columns in
        /// history_visits, so a visit with no redirect keeps null here instead of 0.
        /// </summary>
        public int? redirect_source { get; set; }
        public int? redirect_destination { get; set; }
        public int origin { get; set; }
        public int generation { get; set; }
        public int attributes { get; set; }
        public int score { get; set; }

    }

    public class metadata
    {
        public metadata()
        {
        }

        public string key { get; set; }
        /// <summary>
        /// value is typed object, so it holds whatever type the reader supplies, and consumers must
        /// check the runtime type before casting.
        /// </summary>
        public object value { get; set; }

    }
}
