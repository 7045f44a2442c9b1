/*
 * Holds a bookmark_title_words row: a required id and bookmark_id, word text, and a nullable
 * word_index.
 */
using SqlSugar;
using System;

namespace calriVio.DBv12.Entity.BookmarkEntity
{
    public class bookmark_title_words
    {
        public Int64 id { get; set; }
        public Int64 bookmark_id { get; set; }
        public string word { get; set; }
        public Nullable<Int64> word_index { get; set; }
    }
}
