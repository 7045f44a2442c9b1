/*
 * Holds one bookmark row in the lowercase class bookmarks. It is keyed by a non-nullable id and
 * has a non-nullable order_index; both are 0 on a new instance.
 */
using System;

namespace calriVio.DBv8.Entity.BookmarkEntity
{
    public class bookmarks
    {
        public int id { get; set; }
        public Nullable<int> special_id { get; set; }
        /// <summary>
        /// parent is a nullable int, so a row may carry no parent value at all. num_children is a
        /// stored value, not one computed from other rows.
        /// </summary>
        public Nullable<int> parent { get; set; }
        public Nullable<int> type { get; set; }
        public string title { get; set; }
        public string url { get; set; }
        public Nullable<int> num_children { get; set; }
        public Nullable<int> editable { get; set; }
        public Nullable<int> deletable { get; set; }
        public Nullable<int> hidden { get; set; }
        public Nullable<int> hidden_ancestor_count { get; set; }
        public int order_index { get; set; }
        public string external_uuid { get; set; }
        public Nullable<int> read { get; set; }
        public Nullable<double> last_modified { get; set; }
        public string server_id { get; set; }
        public string sync_key { get; set; }
        public byte[] sync_data { get; set; }
        public Nullable<int> added { get; set; }
        public Nullable<int> deleted { get; set; }
        public byte[] extra_attributes { get; set; }
        public byte[] local_attributes { get; set; }
        /// <summary>
        /// Only fetched_icon, locally_added and syncable are bool?. editable, deletable, hidden,
        /// read, added and deleted are int?, so they are compared as numbers.
        /// </summary>
        public Nullable<bool> fetched_icon { get; set; }
        public byte[] icon { get; set; }
        public Nullable<int> dav_generation { get; set; }
        public Nullable<bool> locally_added { get; set; }
        public Nullable<int> archive_status { get; set; }
        public Nullable<bool> syncable { get; set; }
        public Nullable<int> web_filter_status { get; set; }
    }
}
