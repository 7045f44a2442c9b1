/*
 * SqlSugar fills these classes from a browser history database, matching tables and columns by
 * name. history_visits.history_item is a plain long with no navigation property to history_items,
 * so any join is written in the query. Its two redirect columns are nullable, so a visit without a
 * redirect reads as null.
 */
using SqlSugar;
using System;

namespace calriVio.DBv9.Entity.SafariHistoryEntity
{
    public partial class history_client_versions
    {
           public long client_version { get; set; }
           public double last_seen { get; set; }
    }

    public partial class history_items
    {
           public long id { get; set; }
           public string url { get; set; }
           public string domain_expansion { get; set; }
           public long visit_count { get; set; }
           /// <summary>
           /// These three columns stay raw byte arrays; nothing here parses them into counts.
           /// </summary>
           public byte[] daily_visit_counts { get; set; }
           public byte[] weekly_visit_counts { get; set; }
           public byte[] autocomplete_triggers { get; set; }
           public long should_recompute_derived_visit_counts { get; set; }
    }

    public partial class history_tombstones
    {
           public long id { get; set; }
           public double start_time { get; set; }
           public double end_time { get; set; }
           /// <summary>
           /// IsTranscoding makes SqlSugar transcode this string between its stored and in-memory
           /// forms, which the url column of history_items does not get.
           /// </summary>
           [SugarColumn(IsTranscoding=true)]
           public string url { get; set; }
           public long generation { get; set; }
    }

    public partial class history_visits
    {
           public long id { get; set; }
           public long history_item { get; set; }
           public double visit_time { get; set; }
           public string title { get; set; }
           public bool load_successful { get; set; }
           public bool http_non_get { get; set; }
           public bool synthesized { get; set; }
           public Nullable<long> redirect_source { get; set; }
           public Nullable<long> redirect_destination { get; set; }
           public long origin { get; set; }
           public long generation { get; set; }
    }

    public partial class metadata
    {
           public string key { get; set; }
           /// <summary>
           /// value is typed object, so the cell arrives uncast and callers must check its runtime
           /// type; the same holds for both columns of sqlite_sequence.
           /// </summary>
           public object value { get; set; }
    }

    public partial class sqlite_sequence
    {
           public object name { get; set; }
           public object seq { get; set; }
    }
}
