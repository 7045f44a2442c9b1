/*
 * Holds one search word of a bookmark title, keyed to the bookmark by bookmark_id.
 */
using System;

namespace calriVio.DB.iOSModel.BookMarksModel
{
    public class bookmark_title_wordsModel
    {
        public long id { get; set; }
        public long bookmark_id { get; set; }
        public string word { get; set; }
        public Nullable<long> word_index { get; set; }
    }
}
