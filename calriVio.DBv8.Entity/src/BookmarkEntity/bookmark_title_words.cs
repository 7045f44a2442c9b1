/*
 * Holds one word of a bookmark title, tied to bookmark_id, with a nullable word_index position.
 */
using System;

namespace calriVio.DBv8.Entity.BookmarkEntity
{
    public class bookmark_title_words
    {
        public int id { get; set; }
        public int bookmark_id { get; set; }
        public string word { get; set; }
        public Nullable<int> word_index { get; set; }
    }
}
