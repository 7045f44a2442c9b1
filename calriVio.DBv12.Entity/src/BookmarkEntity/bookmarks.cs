/*
 * Represents a bookmarks row: a required id and order_index, with parent, type, title, url and the
 * sync, icon and attribute columns, most of them nullable.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class bookmarks
    {
        public Int64 id { get; set; }
        public Nullable<Int64> special_id { get; set; }
        public Nullable<Int64> parent { get; set; }
        public Nullable<Int64> type { get; set; }
        public string title { get; set; }
        public string url { get; set; }
        public Nullable<Int64> num_children { get; set; }
        public Nullable<Int64> editable { get; set; }
        public Nullable<Int64> deletable { get; set; }
        public Nullable<Int64> hidden { get; set; }
        public Nullable<Int64> hidden_ancestor_count { get; set; }
        /// <summary>
        /// Since order_index is non-nullable, every row read carries an ordering value.
        /// </summary>
        public Int64 order_index { get; set; }
        public string external_uuid { get; set; }
        public Nullable<Int64> read { get; set; }
        public Nullable<double> last_modified { get; set; }
        public string server_id { get; set; }
        public string sync_key { get; set; }
        /// <summary>
        /// Like extra_attributes, local_attributes and icon below, sync_data is a blob kept as raw
        /// bytes.
        /// </summary>
        public byte[] sync_data { get; set; }
        public Nullable<Int64> added { get; set; }
        public Nullable<Int64> deleted { get; set; }
        public byte[] extra_attributes { get; set; }
        public byte[] local_attributes { get; set; }
        /// <summary>
        /// fetched_icon, locally_added and syncable are nullable bools while editable, deletable,
        /// hidden and read are Int64; SqlSugar converts each column to its property's type.
        /// </summary>
        public Nullable<bool> fetched_icon { get; set; }
        public byte[] icon { get; set; }
        public Nullable<Int64> dav_generation { get; set; }
        public Nullable<bool> locally_added { get; set; }
        public Nullable<Int64> archive_status { get; set; }
        public Nullable<bool> syncable { get; set; }
        public Nullable<Int64> web_filter_status { get; set; }
        /// <summary>
        /// Typed object, modified_attributes holds whatever value the column yields without a fixed
        /// type.
        /// </summary>
        public object modified_attributes { get; set; }
    }
}
