/*
 * Three required Int64 columns: id, folder_id and ancestor_id.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class folder_ancestors
    {
        public Int64 id { get; set; }
        public Int64 folder_id { get; set; }
        public Int64 ancestor_id { get; set; }
    }
}
