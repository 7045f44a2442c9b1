/*
 * Holds one title word of a bookmark, with its optional position in the title.
 */
namespace calriVio.DBv15.Entity.BookmarkEntity
{
    using System;
    
    
    public class bookmark_title_words
    {
        public int id { get; set; }
        /// <summary>
        /// Holds a bookmarks.id value.
        /// </summary>
        public int bookmark_id { get; set; }
        public string word { get; set; }
        public Nullable<int> word_index { get; set; }
    }
}
