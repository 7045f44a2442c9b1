/*
 * Holds one row of the Safari bookmarks table, with columns mapped to int, double, string, byte[],
 * bool or object. Only id and order_index are non-nullable, so every other column can be NULL.
 * Binary columns stay as raw byte arrays, and none of them are decoded here.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    using System;
    
    
    public class bookmarks
    {
        /// <summary>
        /// Row key. The int type holds values only up to 2,147,483,647, although SQLite integers
        /// can be 64-bit.
        /// </summary>
        public int id { get; set; }
        public Nullable<int> special_id { get; set; }
        public Nullable<int> parent { get; set; }
        public Nullable<int> type { get; set; }
        public string title { get; set; }
        public string url { get; set; }
        public Nullable<int> num_children { get; set; }
        public Nullable<int> editable { get; set; }
        public Nullable<int> deletable { get; set; }
        public Nullable<int> hidden { get; set; }
        public Nullable<int> hidden_ancestor_count { get; set; }
        /// <summary>
        /// Non-nullable, so a row needs a value here; it gives the row's position among its
        /// siblings.
        /// </summary>
        public int order_index { get; set; }
        public string external_uuid { get; set; }
        public Nullable<int> read { get; set; }
        public Nullable<double> last_modified { get; set; }
        public string server_id { get; set; }
        public string sync_key { get; set; }
        /// <summary>
        /// Opaque blob, kept as read.
        /// </summary>
        public byte[] sync_data { get; set; }
        public Nullable<int> added { get; set; }
        public Nullable<int> deleted { get; set; }
        public byte[] extra_attributes { get; set; }
        public byte[] local_attributes { get; set; }
        /// <summary>
        /// Typed as bool while the other flag-like columns use int. A value of 0 or 1 maps to false
        /// or true.
        /// </summary>
        public Nullable<bool> fetched_icon { get; set; }
        public byte[] icon { get; set; }
        public Nullable<int> dav_generation { get; set; }
        public Nullable<bool> locally_added { get; set; }
        public Nullable<int> archive_status { get; set; }
        public Nullable<bool> syncable { get; set; }
        public Nullable<int> web_filter_status { get; set; }
        /// <summary>
        /// Typed object, so whatever SQLite value arrives is kept untyped. Check its runtime type
        /// before using it.
        /// </summary>
        public object modified_attributes { get; set; }
        public Nullable<double> date_closed { get; set; }
        public Nullable<int> last_selected_child { get; set; }
    }
}
