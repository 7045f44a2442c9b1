/*
 * Reads and writes the tables of a bookmarks SQLite database: bookmark rows, their title words,
 * folder ancestor links and SQLite's own sqlite_sequence table. Each getter loads a whole table
 * and converts it with iOSEntityToModel. Inserts take models and go through the generic
 * CycleInsert for lists or InsertDb for single rows, both inherited from DbContext and both given
 * a key selector for the entity; only the bookmark list insert passes a caller callback.
 * UpdateBookmarkFolderCount recomputes a folder's stored child count, and the IDBBase members
 * forward checkpoint, trigger and transaction calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace calriVio.DBv15.iOSDeviceDb.BookMark
{
    /// <summary>
    /// bookmark
    /// </summary>
    public class BookmarkDb : DB.DataAccessBase.Database.DbContext, Db.iOSDeviceDbService.IBookMark
    {
        /// <summary>
        ///  数据库构造
        /// </summary>
        /// <param name="dbPath"></param>
        public BookmarkDb(string dbPath)
            : base(dbPath, true)
        {
        }

        /// <summary>
        /// 清空表
        /// </summary>
        public void ClearTable()
        {
            this.Db.Deleteable<Entity.BookmarkEntity.folder_ancestors>().In(it => it.folder_id, this.Db.Queryable<Entity.BookmarkEntity.bookmarks>().Where(i=> i.deletable != 0).Select(p=>p.id)).ExecuteCommand();
            this.Db.Deleteable<Entity.BookmarkEntity.bookmarks>().Where(p=>p.deletable==1).ExecuteCommand();
            this.Db.Deleteable<Entity.BookmarkEntity.bookmark_title_words>().ExecuteCommand();
        }
        /// <summary>
        /// 获取bookmark 数据
        /// </summary>
        public List<DB.iOSModel.BookMarksModel.bookmarksModel> GetBookMarks()
        {
            // Returns every bookmark row, folders included, with no filter on hidden or deletable.
            return (List<DB.iOSModel.BookMarksModel.bookmarksModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.BookMarksModel.bookmarksModel>>(Db.Queryable<Entity.BookmarkEntity.bookmarks>().ToList());
        }

        /// <summary>
        /// 获取BookMarkTitleWords 数据
        /// </summary>
        public List<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel> GetBookMarkTitleWords()
        {
            return (List<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>)DB.DataAccessBase.Database.DbContext
                .iOSEntityToModel<List<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel>>(Db.Queryable<Entity.BookmarkEntity.bookmark_title_words>().ToList());
        }

        /// <summary>
        /// 获取BookmarksAncestors 数据
        /// </summary>
        public List<DB.iOSModel.BookMarksModel.folder_ancestorsModel> GetFolderAncestors()
        {
            return (List<DB.iOSModel.BookMarksModel.folder_ancestorsModel>)DB.DataAccessBase.Database.DbContext
               .iOSEntityToModel<List<DB.iOSModel.BookMarksModel.folder_ancestorsModel>>(Db.Queryable<Entity.BookmarkEntity.folder_ancestors>().ToList());
        }

        /// <summary>
        /// 获取Sqlite_Sequence 数据
        /// </summary>
        public List<DB.iOSModel.BookMarksModel.sqlite_sequenceModel> GetSqlite_Sequence()
        {
            // sqlite_sequence is SQLite's own table that holds the highest AUTOINCREMENT value
            // used for each table, so reading it captures where ids will continue.
            return (List<DB.iOSModel.BookMarksModel.sqlite_sequenceModel>)DB.DataAccessBase.Database.DbContext
              .iOSEntityToModel<List<DB.iOSModel.BookMarksModel.sqlite_sequenceModel>>(Db.Queryable<Entity.BookmarkEntity.sqlite_sequence>().ToList());
        }  
  
        /// <summary>
        /// 插入bookmarks
        /// </summary>
        /// <param name="bookmarks"></param>
        public long InsertBookMarks(List<DB.iOSModel.BookMarksModel.bookmarksModel> bookmarks, Action<long> action)
        {
            // The generic arguments name the model and entity types, p => p.id picks the key
            // column, and action is the caller's callback passed straight through; the other list
            // inserts pass null.
            return CycleInsert<DB.iOSModel.BookMarksModel.bookmarksModel, Entity.BookmarkEntity.bookmarks>(bookmarks, p => p.id, action);
        }
        /// <summary>
        /// 插入BookMarkTitleWords
        /// </summary>
        public long InsertBookMarkTitleWords(List<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel> bookmark_title_words)
        {
            return CycleInsert<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, Entity.BookmarkEntity.bookmark_title_words>(bookmark_title_words, p => p.id, null);
        }

        /// <summary>
        /// 插入FolderAncestors
        /// </summary>
        public long InsertFolderAncestors(List<DB.iOSModel.BookMarksModel.folder_ancestorsModel> folder_ancestors)
        {
            return CycleInsert<DB.iOSModel.BookMarksModel.folder_ancestorsModel, Entity.BookmarkEntity.folder_ancestors>(folder_ancestors, p => p.id, null);
        }

        /// <summary>
        /// 插入sqlite_sequences
        /// </summary>
        public long InsertSqlite_Sequences(List<DB.iOSModel.BookMarksModel.sqlite_sequenceModel> sqlite_Sequences)
        {
            // sqlite_sequence has no id column; its rows are told apart by name, the table name,
            // so that is the key given here.
            return CycleInsert<DB.iOSModel.BookMarksModel.sqlite_sequenceModel, Entity.BookmarkEntity.sqlite_sequence>(sqlite_Sequences, p => p.name, null);
        }


        /// <summary>
        /// 插入单条 bookmark
        /// </summary>
        public long InsertBookMark(DB.iOSModel.BookMarksModel.bookmarksModel bookmark)
        {
            // Single-row insert through the inherited InsertDb, keyed by id; its long result is
            // returned unchanged.
            return this.InsertDb<DB.iOSModel.BookMarksModel.bookmarksModel, Entity.BookmarkEntity.bookmarks>(bookmark, it => it.id);
        }

        /// <summary>
        /// 插入BookMarkTitleWord
        /// </summary>
        public long InsertBookMarkTitleWord(DB.iOSModel.BookMarksModel.bookmark_title_wordsModel bookmark_title_word)
        {
            return this.InsertDb<DB.iOSModel.BookMarksModel.bookmark_title_wordsModel, Entity.BookmarkEntity.bookmark_title_words>(bookmark_title_word, it => it.id);
        }

        /// <summary>
        /// 插入FolderAncestor
        /// </summary>
        public long InsertFolderAncestor(DB.iOSModel.BookMarksModel.folder_ancestorsModel folder_ancestor)
        {
            return this.InsertDb<DB.iOSModel.BookMarksModel.folder_ancestorsModel, Entity.BookmarkEntity.folder_ancestors>(folder_ancestor, it => it.id);
        }

        /// <summary>
        ///  插入Sqlite_Sequence
        /// </summary>
        public long InsertSqlite_Sequence(DB.iOSModel.BookMarksModel.sqlite_sequenceModel sqlite_Sequence)
        {
            // Keyed by name for the same reason as InsertSqlite_Sequences.
            return this.InsertDb<DB.iOSModel.BookMarksModel.sqlite_sequenceModel, Entity.BookmarkEntity.sqlite_sequence>(sqlite_Sequence, it => it.name);
        }

        /// <summary>
        /// 更改书签的子集数
        /// </summary>
        public void UpdateBookmarkFolderCount(long folderId)
        {
            // Counts only direct children, the rows whose parent is folderId, and skips rows with
            // hidden equal to 1. For example, children A (hidden 0), B (hidden 1) and C (hidden 0)
            // give 2; rows inside a subfolder are not counted.
            int childCount = this.Db.Queryable<Entity.BookmarkEntity.bookmarks>().Where(p => p.parent.Equals(folderId) && p.hidden!=1).Count();
            // Only num_children is set and other columns stay as they are; if no row has id
            // folderId, no row changes. The count is read first, so call this after the child rows
            // have been written or removed.
            this.Db.Updateable<Entity.BookmarkEntity.bookmarks>().SetColumns(it => new Entity.BookmarkEntity.bookmarks()
            {
                num_children = childCount
            }).Where(it => it.id.Equals(folderId))
               .ExecuteCommand();

        }
        /// <summary>
        /// this.CheckPoint() resolves to DbContext's CheckPoint, not to this explicit member.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.CheckPoint()
        {
            this.CheckPoint();
        }

        void Db.iOSDeviceDbService.IDBBase.CreateTrigger()
        {
            this.CreateTrigger();
        }

        void Db.iOSDeviceDbService.IDBBase.ClearTrigger()
        {
            this.ClearTrigger();
        }

        /// <summary>
        /// Forwards to the inherited BeginTran; pair it with CommitTran or RollBackTrans.
        /// </summary>
        void Db.iOSDeviceDbService.IDBBase.BeginTran()
        {
            this.BeginTran();
        }


        void Db.iOSDeviceDbService.IDBBase.CommitTran()
        {
            this.CommitTran();
        }


        void Db.iOSDeviceDbService.IDBBase.RollBackTrans()
        {
            this.RollBackTrans();
        }
    }
}
