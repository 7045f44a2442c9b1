/*
 * Copies browser bookmark rows from one bookmark database to another through IBookMark, either by
 * wiping the target and copying everything or by merging into what the target already holds. The
 * merge walks the source tree from its top folder, reuses matching target folders, skips duplicate
 * bookmarks and records in _idMap the target id of each source row, so children, ancestor rows and
 * title words point at target rows. A third path inserts loose items handed in from outside and
 * splits their titles into search words itself. Every path updates the inherited TotalCount,
 * TransferdCount and SuccessCount counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel.BookMarksModel;
using calriVio.Core.Backup.Model;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Bookmark
{
  public  class BookmarkDAL:DALBase
    {
        #region 数据源
        /// <summary>
        /// Maps a source row id to its id in the target; CreateFolder fills it before a row's
        /// children or title words are written, and a missing key throws KeyNotFoundException,
        /// which ends the merge in a rollback.
        /// </summary>
        private Dictionary<long, long> _idMap = new Dictionary<long, long>();
        private IBookMark _tarMessageDb;//操作的数据库
        private IBookMark _sorMessageDb;//操作的数据库
        /// <summary>
        /// Source rows with deletable != 0, loaded once per merge; children of a folder are found
        /// by scanning this list for a matching parent.
        /// </summary>
        private List<bookmarksModel> _soubookmarks;//备份中的书签
        /// <summary>
        /// Target snapshot taken before the merge starts, so rows inserted during the merge are not
        /// seen by its duplicate checks.
        /// </summary>
        private List<bookmarksModel> _tarbookmarks;//手机中的书签
        /// <summary>
        /// Source title words, looked up by source bookmark id when a bookmark is copied during a
        /// merge.
        /// </summary>
        private List<bookmark_title_wordsModel> _soubookmarkWords;
        private List<bookmark_title_wordsModel> _tarbookmarkWords;

        #endregion
        internal BookmarkDAL(IBookMark targetDb)
        {
            _tarMessageDb = targetDb;
        }
        /// <summary>
        /// Clone and merge need this constructor; the one-argument constructor leaves the source
        /// null, and only InsertUniversalToDataBase never reads it.
        /// </summary>
        internal BookmarkDAL(IBookMark sourceDb, IBookMark targetDb) : this(targetDb)
        {
            _sorMessageDb = sourceDb;
        }
        internal override bool CloneDataBaseTables()
        {
            try
            {
                _tarMessageDb.BeginTran();
                // The wipe runs inside the transaction, so a later failure rolls it back along
                // with the inserts.
                _tarMessageDb.ClearTable();
                // Rows with deletable == 0 are neither copied nor counted.
                var bookemarks = _sorMessageDb.GetBookMarks().FindAll(p => p.deletable != 0);
                // Only rows whose type is not 1 count toward the total; TransferdCount is then set
                // to whatever progress value InsertBookMarks reports.
                TotalCount = bookemarks.Count(p => p.type != 1);
                _tarMessageDb.InsertBookMarks(bookemarks, p=>{TransferdCount=p;});
                // Title words are copied in full, without filtering by the copied bookmarks.
                _tarMessageDb.InsertBookMarkTitleWords(_sorMessageDb.GetBookMarkTitleWords());
                // Ancestor rows survive only if their folder id is among the copied rows; the id
                // list is re-projected for every ancestor row, so cost grows with ancestors times
                // bookmarks.
                _tarMessageDb.InsertFolderAncestors(_sorMessageDb.GetFolderAncestors().FindAll(p => bookemarks.Select(q => q.id).Contains(p.folder_id)));
                _tarMessageDb.CreateTrigger();
                _tarMessageDb.CommitTran();
                return true;
            }
            catch (Exception)
            {
                _tarMessageDb.RollBackTrans();
            }
            return false;
        }
        internal override bool InsertDataBaseTables()
        {
            try
            {
                _tarMessageDb.BeginTran();
                // Triggers are dropped so the merge inserts do not fire them, and are recreated
                // just before commit.
                _tarMessageDb.ClearTrigger();
                _soubookmarks = _sorMessageDb.GetBookMarks().FindAll(p => p.deletable != 0);
                TotalCount = _soubookmarks.Count(p => p.type != 1);
                _tarbookmarks = _tarMessageDb.GetBookMarks().FindAll(p => p.deletable != 0);
                _soubookmarkWords = _sorMessageDb.GetBookMarkTitleWords();
                _tarbookmarkWords = _tarMessageDb.GetBookMarkTitleWords();
                // The root is the source folder with special_id 0, type 1 and no parent; when none
                // exists nothing is merged, yet the transaction still commits and true is
                // returned.
                var top = _soubookmarks.FirstOrDefault(p => p.special_id.Equals(0L) && 1 == p.type && !p.parent.HasValue);
                if (top != null)
                {
                    CreateFolder(top);
                }
                _tarMessageDb.CreateTrigger();
                _tarMessageDb.CommitTran();
                return true;
            }
            catch (Exception)
            {
                _tarMessageDb.RollBackTrans();
            }
            return false;
        }
        /// <summary>
        /// Recursive: handles one folder, then each direct child, recursing into subfolders. The
        /// root call passes no parents, and recursion forwards that same empty array, so ancestor
        /// rows come only from the direct parent link.
        /// </summary>
        private void CreateFolder(bookmarksModel parent, params long[] parents)
        {
            long parentId = 0;
            // A target folder counts as the same when title, type and parent match; the caller has
            // already rewritten a subfolder's parent to its target id, so source folder Work under
            // source folder 5 mapped to 12 is matched as Work with parent 12.
            var repeatdata = _tarbookmarks.FirstOrDefault(p => p.title.Equals(parent.title) && p.type.Equals(parent.type) && p.parent.Equals(parent == null ? 0 : parent.parent));
            if (repeatdata!=null)
            {
                parentId = repeatdata.id;
            }
            else
            {
                parentId = _tarMessageDb.InsertBookMark(parent);
                _idMap[parent.id] = parentId;
                CreateAncestor(parent, parents);
            }
            // Set whether the folder was reused or inserted, so children can resolve their new
            // parent.
            _idMap[parent.id] = parentId;
            foreach (var child in _soubookmarks.FindAll(p => p.parent.Equals(parent.id) && !_idMap.ContainsKey(p.id)))
            {
                if (child.type.Equals(0L))
                {
                    // TransferdCount counts every bookmark considered and SuccessCount only those
                    // inserted: ten bookmarks of which three already exist give 10 and 7.
                    TransferdCount++;
                    // A bookmark is a duplicate when title, url and target parent all match.
                    if (_tarbookmarks.FirstOrDefault(p=>p.title.Equals(child.title) &&string.Equals(p.url, child.url)&&p.parent.Equals(_idMap[parent.id]))==null)
                    {
                        // Rewrites the source model in place so the inserted row points at the
                        // target folder.
                        child.parent = _idMap[parent.id];
                        parentId = _tarMessageDb.InsertBookMark(child);
                        SuccessCount++;
                        // parentId now holds the child's new id; the folder's own id is read from
                        // _idMap for the count update below.
                        _idMap[child.id] = parentId;
                        // Title words can be remapped here because the child's mapping was
                        // recorded just above.
                        CreateTitleWords(child);
                    }
                }
                else if (child.type.Equals(1L))
                {
                    // The subfolder's parent is remapped before recursing so its duplicate check
                    // compares against target ids.
                    if (child.parent != null)
                    {
                        child.parent = _idMap[(long) child.parent];
                    }
                    CreateFolder(child, parents);
                }
            }
            // Runs after all children are handled, using the folder's target id.
            _tarMessageDb.UpdateBookmarkFolderCount(_idMap[parent.id]);
        }

        /// <summary>
        /// Copies one bookmark's source title words, rewriting bookmark_id in place from source id
        /// to target id.
        /// </summary>
        private void CreateTitleWords(bookmarksModel child)
        {
            var words = _soubookmarkWords.FindAll(p => p.bookmark_id.Equals(child.id));
            _soubookmarkWords.RemoveAll(p => words.Contains(p));
            words.ForEach(p => { p.bookmark_id = _idMap[p.bookmark_id]; });
            _tarMessageDb.InsertBookMarkTitleWords(words);
        }
        /// <summary>
        /// Writes one ancestor row per entry in parents plus one for the direct parent, each keyed
        /// by the bookmark's target id from _idMap.
        /// </summary>
        private void CreateAncestor(bookmarksModel bookemark, params long[] parents)
        {
            if (parents!=null)
            {
                parents.ToList().ForEach(p =>
                {
                    _tarMessageDb.InsertFolderAncestor(new folder_ancestorsModel
                    {
                        folder_id = _idMap[bookemark.id],
                        ancestor_id = p
                    });
                });
            }
            if (bookemark.parent != null) { _tarMessageDb.InsertFolderAncestor(new folder_ancestorsModel
            {
                folder_id = _idMap[bookemark.id],
                ancestor_id = (long)bookemark.parent
            });
        }
        }
        /// <summary>
        /// Each item is read dynamically through RiginalData; items that are not BookmarkModel are
        /// skipped but still counted in TotalCount. No transaction is opened here.
        /// </summary>
        internal override bool InsertUniversalToDataBase(List<object> datas)
        {
            try
            {
                if (datas != null)
                {
                    TotalCount = datas.Count;
                    foreach (dynamic data in datas)
                    {
                        var bookmark = data.RiginalData as BookmarkModel;
                        if (bookmark != null)
                        {
                            // The target is re-read for every item so rows inserted earlier in the
                            // same batch are caught as duplicates.
                            _tarbookmarks = _tarMessageDb.GetBookMarks().FindAll(p => p.deletable != 0);
                            if (!bookmark.IsFolder)
                            {
                                // Unlike the merge, a bookmark is a duplicate when title and url
                                // match under any parent.
                                var repeatdata = _tarbookmarks.FirstOrDefault(p => p.title.Equals(bookmark.Title) && p.url.Equals(bookmark.Url));
                                TransferdCount++;
                                if (repeatdata!= null)
                                {
                                    // A duplicate is only recorded as a Cover result with the
                                    // existing title; nothing is written.
                                    calriVio.Utilities.PTApplication.ResultDataManager.Instance.Record(calriVio.Utilities.PTApplication.TransmissionType.BrowserBookmarks, calriVio.Utilities.PTApplication.EnumTransferResult.Cover, repeatdata.title);
                                }
                                else
                                {
                                    // Parent and Position are used as given, with no id mapping.
                                    var resultId = _tarMessageDb.InsertBookMark(new bookmarksModel
                                    {
                                        parent = bookmark.Parent,
                                        title = bookmark.Title,
                                        url = bookmark.Url,
                                        type = 0,
                                        special_id = 0,
                                        external_uuid = bookmark.DataGuid,
                                        order_index = bookmark.Position
                                    });
                                    SuccessCount++;
                                    // The new row id is kept so InsertTitleWords keys its words to
                                    // it.
                                    bookmark.RowId = (int)resultId;
                                    InsertTitleWords(bookmark);
                                }    
                            }
                            else
                            {
                                // Folders match on title and parent; TransferdCount rises either
                                // way, SuccessCount never does.
                                if (_tarbookmarks.FirstOrDefault(p => p.title.Equals(bookmark.Title) && p.parent == bookmark.Parent) == null)
                                {
                                    _tarMessageDb.InsertBookMark(new bookmarksModel
                                    {
                                        parent = bookmark.Parent,
                                        title = bookmark.Title,
                                        type = 1,
                                        special_id = 0,
                                        external_uuid = bookmark.DataGuid,
                                        order_index = bookmark.Position
                                    });
                                    InsertFolderAncestor(bookmark);
                                }
                                TransferdCount++;
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        private void InsertFolderAncestor(BookmarkModel bookmark)
        {

        }


        /// <summary>
        /// Splits a title into search words with increasing word_index: runs of characters accepted
        /// by CheckContain end at a space or at the title's end, and each CJK ideograph becomes its
        /// own word after the pending run is flushed. Other characters are dropped. For "Go 新闻 x"
        /// this writes Go (0), 新 (1), 闻 (2), x (3); an empty title writes nothing.
        /// </summary>
        private void InsertTitleWords(BookmarkModel boomark)
        {
            var chars = boomark.Title.ToArray();
            var builder = new StringBuilder();
            var titleWord = "";
            int index = 0;
            for (int i = 0; i < chars.Length; i++)
            {
                // The last character is appended before the flush whatever its class, so the final
                // run is not lost.
                if (chars[i] == ' ' || i == chars.Length - 1)
                {
                    if (i == chars.Length - 1)
                    {
                        builder.Append(chars[i]);
                    }
                    titleWord = builder.ToString();
                    if (!string.IsNullOrEmpty(titleWord))
                    {
                        builder.Clear();
                        _tarMessageDb.InsertBookMarkTitleWord(new bookmark_title_wordsModel
                        {
                            bookmark_id = boomark.RowId,
                            word = titleWord,
                            word_index = index++
                        });
                        titleWord = "";
                    }
                }
                else if (Checklanguage(chars[i]))//匹配到有序字符后. 将已存储的字符入库. 保存自身 
                {
                    titleWord = builder.ToString();
                    if (!string.IsNullOrEmpty(titleWord))
                    {
                        builder.Clear();
                        _tarMessageDb.InsertBookMarkTitleWord(new bookmark_title_wordsModel
                        {
                            bookmark_id = boomark.RowId,
                            word = titleWord,
                            word_index = index++
                        });
                        titleWord = "";
                    }
                    _tarMessageDb.InsertBookMarkTitleWord(new bookmark_title_wordsModel
                    {
                        bookmark_id = boomark.RowId,
                        word =chars[i].ToString(),
                        word_index = index++
                    });
                }
                else if (CheckContain(chars[i]))
                {
                    builder.Append(chars[i]);
                }
            }
        }
        /// <summary>
        /// Accepts a double quote, a period, ASCII digits and the span A through z, which also
        /// holds the six ASCII symbols between Z and a; a new Regex is built on every call.
        /// </summary>
        private bool CheckContain(char v)
        {
            Regex regex = new Regex("[\\u0022\\u002e\\u0030-\\u0039\\u0041-\\u007a]");
            return regex.IsMatch(v.ToString());
        }
        /// <summary>
        /// Accepts characters in the CJK Unified Ideographs span U+4E00 to U+9FA5.
        /// </summary>
        private bool Checklanguage(char v)
        {
            Regex regex = new Regex("[\\u4e00-\\u9fa5]");
            return regex.IsMatch(v.ToString());
        }
    }
}
