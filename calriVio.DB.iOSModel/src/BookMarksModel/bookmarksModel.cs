/*
 * Holds one row of the browser bookmarks table, shared by every iOS version's bookmark entity.
 * Whole numbers are long, as in the other models, so a folder row's id, parent and type compare
 * with long values; columns that a version's table may leave NULL are nullable.
 */
using System;

namespace calriVio.DB.iOSModel.BookMarksModel
{
    public class bookmarksModel
    {
        public long id { get; set; }
        public Nullable<long> special_id { get; set; }
        public Nullable<long> parent { get; set; }
        public Nullable<long> type { get; set; }
        public string title { get; set; }
        public string url { get; set; }
        public Nullable<long> num_children { get; set; }
        public Nullable<long> editable { get; set; }
        public Nullable<long> deletable { get; set; }
        public Nullable<long> hidden { get; set; }
        public Nullable<long> hidden_ancestor_count { get; set; }
        public long order_index { get; set; }
        public string external_uuid { get; set; }
        public Nullable<long> read { get; set; }
        public Nullable<double> last_modified { get; set; }
        public string server_id { get; set; }
        public string sync_key { get; set; }
        public byte[] sync_data { get; set; }
        public Nullable<long> added { get; set; }
        public Nullable<long> deleted { get; set; }
        public byte[] extra_attributes { get; set; }
        public byte[] local_attributes { get; set; }
        public Nullable<bool> fetched_icon { get; set; }
        public byte[] icon { get; set; }
        public Nullable<long> dav_generation { get; set; }
        public Nullable<bool> locally_added { get; set; }
        public Nullable<long> archive_status { get; set; }
        public Nullable<bool> syncable { get; set; }
        public Nullable<long> web_filter_status { get; set; }
        public object modified_attributes { get; set; }
        public Nullable<double> date_closed { get; set; }
        public Nullable<long> last_selected_child { get; set; }
    }
}
