using System;
using System.Collections.Generic;
using calriVio.DB.iOSModel.BookMarksModel;

namespace calriVio.Db.iOSDeviceDbService
{
    /// <summary>
    /// Reader and writer of a backup's Safari Bookmarks.db.
    /// </summary>
    public interface IBookMark : IDBBase
    {
        List<bookmarksModel> GetBookMarks();

        List<bookmark_title_wordsModel> GetBookMarkTitleWords();

        List<folder_ancestorsModel> GetFolderAncestors();

        long InsertBookMarks(List<bookmarksModel> bookmarks, Action<long> action);

        long InsertBookMarkTitleWords(List<bookmark_title_wordsModel> bookmark_title_words);

        long InsertFolderAncestors(List<folder_ancestorsModel> folder_ancestors);

        long InsertBookMark(bookmarksModel bookmark);

        long InsertBookMarkTitleWord(bookmark_title_wordsModel bookmark_title_word);

        long InsertFolderAncestor(folder_ancestorsModel folder_ancestor);

        void UpdateBookmarkFolderCount(long folderId);
    }
}
