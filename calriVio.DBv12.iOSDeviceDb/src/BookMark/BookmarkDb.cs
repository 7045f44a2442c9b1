/*
 * Moves browser bookmark data between a SQLite store and app models. The four Get methods each
 * read one table in full and map it with iOSEntityToModel. Paired single and list insert methods
 * hand models to the base class's InsertDb and CycleInsert, together with a selector naming each
 * row's key, and bookmark lists also carry a callback. UpdateBookmarkFolderCount reads the current
 * child rows of a folder, so it gives a correct count only after those children have been
 * inserted. IDBBase calls are forwarded to the inherited transaction, trigger and checkpoint
 * methods.
 */
using calriVio.DB.DataAccessBase.Database;
using calriVio.DB.iOSModel.BookMarksModel;
using calriVio.DB.iOSModel.BookModel;
using calriVio.DBv12.Entity;
using calriVio.DBv12.Entity.BookmarkEntity;
using calriVio.Db.iOSDeviceDbService;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv12.iOSDeviceDb.BookMark
{
    public class BookmarkDb : DbContext, IBookMark
    {
        public BookmarkDb(string dbPath) : base(dbPath, true) { }

        public void ClearTable()
        {
            this.Db.Deleteable<folder_ancestors>().In<ISugarQueryable<long>>(it => it.folder_id,
                this.Db.Queryable<bookmarks>().Where(i => i.deletable != 0).Select(p => p.id)).ExecuteCommand();
            this.Db.Deleteable<bookmarks>().Where(p => p.deletable == 1).ExecuteCommand();
            this.Db.Deleteable<bookmark_title_words>().ExecuteCommand();
        }

        public List<bookmarksModel> GetBookMarks()
        {
            return iOSEntityToModel<List<bookmarksModel>>(Db.Queryable<bookmarks>().ToList());
        }

        public List<bookmark_title_wordsModel> GetBookMarkTitleWords()
        {
            return iOSEntityToModel<List<bookmark_title_wordsModel>>(this.Db.Queryable<bookmark_title_words>().ToList());
        }

        public List<folder_ancestorsModel> GetFolderAncestors()
        {
            return iOSEntityToModel<List<folder_ancestorsModel>>(this.Db.Queryable<folder_ancestors>().ToList());
        }

        public List<sqlite_sequenceModel> GetSqlite_Sequence()
        {
            return iOSEntityToModel<List<sqlite_sequenceModel>>(this.Db.Queryable<sqlite_sequence>().ToList());
        }

        /// <summary>
        /// The callback and the id selector go unchanged to the generic base CycleInsert; this
        /// class never invokes the callback itself.
        /// </summary>
        public long InsertBookMarks(List<bookmarksModel> bookmarks, Action<long> action)
        {
            return CycleInsert<bookmarksModel, DBv12.Entity.BookmarkEntity.bookmarks>(bookmarks, i => i.id, action);
        }

        public long InsertBookMarkTitleWords(List<bookmark_title_wordsModel> bookmark_title_words)
        {
            return CycleInsert<bookmark_title_wordsModel, DBv12.Entity.BookmarkEntity.bookmark_title_words>(bookmark_title_words, i => i.id);

        }

        public long InsertFolderAncestors(List<folder_ancestorsModel> folder_ancestors)
        {
            return CycleInsert<folder_ancestorsModel, DBv12.Entity.BookmarkEntity.folder_ancestors>(folder_ancestors, i => i.id);
        }

        public long InsertSqlite_Sequences(List<sqlite_sequenceModel> sqlite_Sequences)
        {
            // sqlite_sequence is SQLite's own table of autoincrement counters, with one row per
            // table name, so its rows are keyed by name rather than by an id.
            return CycleInsert<sqlite_sequenceModel, DBv12.Entity.BookmarkEntity.sqlite_sequence>(sqlite_Sequences, i => i.name);
        }

        public long InsertBookMark(bookmarksModel bookmark)
        {
            return InsertDb<bookmarksModel, DBv12.Entity.BookmarkEntity.bookmarks>(bookmark, i => i.id);
        }

        public long InsertBookMarkTitleWord(bookmark_title_wordsModel bookmark_title_word)
        {
            return InsertDb<bookmark_title_wordsModel, DBv12.Entity.BookmarkEntity.bookmark_title_words>(bookmark_title_word, i => i.id);
        }

        public long InsertFolderAncestor(folder_ancestorsModel folder_ancestor)
        {
            return InsertDb<folder_ancestorsModel, DBv12.Entity.BookmarkEntity.folder_ancestors>(folder_ancestor, i => i.id);
        }

        public long InsertSqlite_Sequence(sqlite_sequenceModel sqlite_Sequence)
        {
            return InsertDb<sqlite_sequenceModel, DBv12.Entity.BookmarkEntity.sqlite_sequence>(sqlite_Sequence, i => i.name);
        }

        public void UpdateBookmarkFolderCount(long folderId)
        {
            // Counts the direct children whose parent equals folderId and skips rows with hidden
            // set to 1; for example, a folder with three children, one of them hidden, gets a
            // count of 2.
            var childCount = this.Db.Queryable<DBv12.Entity.BookmarkEntity.bookmarks>().Where(p => p.parent.Equals(folderId) && p.hidden != 1).Count();
            // The count and this update run as two separate statements, so a child added between
            // them is not counted. If no row has id folderId, no row is updated.
            this.Db.Updateable<DBv12.Entity.BookmarkEntity.bookmarks>().SetColumns(it => new DBv12.Entity.BookmarkEntity.bookmarks() { num_children = childCount }).
                Where(it => it.id.Equals(folderId)).ExecuteCommand();
        }


        #region IDBBase

        /// <summary>
        /// Explicit IDBBase members forward to the inherited methods. Wrap a batch of inserts
        /// between BeginTran and CommitTran, or call RollBackTrans to discard it on failure.
        /// </summary>
        void IDBBase.CheckPoint()
        {
            CheckPoint();
        }

        void IDBBase.CreateTrigger()
        {
            CreateTrigger();
        }

        void IDBBase.ClearTrigger()
        {
            ClearTrigger();
        }

        void IDBBase.BeginTran()
        {
            BeginTran();
        }

        void IDBBase.CommitTran()
        {
            CommitTran();
        }

        void IDBBase.RollBackTrans()
        {
            RollBackTrans();
        }

        #endregion
    }
}
