/*
 * Reads folder and bookmark rows from a Firefox profile SQLite file through System.Data.SQLite.
 * The constructor fixes the connection string. Each method opens its own connection, runs its
 * query and disposes everything through using blocks. GetRootBookmarks lists the starting folders;
 * passing a folder's Key to GetFolderBookmarks lists that folder's subfolders and bookmarks, so a
 * caller walks the tree one level per call.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text;
using System.Diagnostics;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class FirefoxBookmarkDbReader
    {
        private string _bookmarkConnStr = "";

        public FirefoxBookmarkDbReader(string path)
        {
            // The path is inserted unchanged, and Version=3 selects the SQLite 3 file format.
            _bookmarkConnStr = "Data Source=" + path + ";Version=3;";
        }

        /// <summary>
        /// Reads type 2 rows whose parent is 1, in position order, as folders. Rows with a null or
        /// empty title are skipped. Any exception is logged and null is returned, unlike
        /// GetFolderBookmarks, which returns a list even on error.
        /// </summary>
        public List<FirefoxDBBookmark> GetRootBookmarks()
        {
            List<FirefoxDBBookmark> list = new List<FirefoxDBBookmark>();
            try
            {
                string cmdTxt = "select id,title from moz_bookmarks where type=2 and parent=1 and title is not null order by position";
                using (SQLiteConnection conn = new SQLiteConnection(_bookmarkConnStr))
                {
                    conn.Open();
                    using (SQLiteCommand cmd = new SQLiteCommand(cmdTxt, conn))
                    {
                        using (SQLiteDataReader reader=cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                FirefoxDBBookmark firefoxBookmarkItem = new FirefoxDBBookmark();
                                firefoxBookmarkItem.Key = reader.GetInt32(0);
                                firefoxBookmarkItem.Name = reader["title"] == DBNull.Value ? "" : reader["title"].ToString();
                                firefoxBookmarkItem.IsFolder = true;
                                if (!string.IsNullOrEmpty(firefoxBookmarkItem.Name))
                                {
                                    list.Add(firefoxBookmarkItem);
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception e)
            {
                Trace.TraceError("read firefox bookmark sqlite db error:" + e.Message.ToString());
                return null;
            }
            return list;
        }

        /// <summary>
        /// Runs two queries on one connection, subfolders first and bookmarks second, so folders
        /// always come before bookmarks in the result. Neither query has ORDER BY, so the order
        /// within each group is whatever SQLite returns.
        /// </summary>
        public List<FirefoxDBBookmark> GetFolderBookmarks(int id)
        {
            List<FirefoxDBBookmark> list = new List<FirefoxDBBookmark>();
            try
            {
                using (SQLiteConnection conn = new SQLiteConnection(_bookmarkConnStr))
                {
                    conn.Open();
                    string queryFolderTxt = "select b.id,b.title from moz_bookmarks as b left join moz_places as p on b.fk=p.id where b.type=2 and b.parent=@parent";
                    using (SQLiteCommand cmd = new SQLiteCommand(queryFolderTxt, conn))
                    {
                        // The bound @parent parameter carries id into the query as a value, not as
                        // SQL text.
                        cmd.Parameters.AddWithValue("@parent", id);
                        using (SQLiteDataReader reader=cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                FirefoxDBBookmark bookmark = new FirefoxDBBookmark();
                                bookmark.Key = reader.GetInt32(0);
                                bookmark.Name = reader.GetString(1);
                                bookmark.IsFolder = true;
                                list.Add(bookmark);
                            }
                        }
                    }
                    string queryBookmarkTxt = "select b.id,b.title,p.url from moz_bookmarks as b left join moz_places as p on b.fk=p.id where b.type=1 and b.parent=@parent";
                    using (SQLiteCommand cmd = new SQLiteCommand(queryBookmarkTxt, conn))
                    {
                        cmd.Parameters.AddWithValue("@parent", id);
                        using (SQLiteDataReader reader=cmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                FirefoxDBBookmark bookmark = new FirefoxDBBookmark();
                                bookmark.Key = reader.GetInt32(0);
                                bookmark.Name = reader.GetString(1);
                                bookmark.IsFolder = false;
                                // The url comes from the moz_places row joined through the
                                // bookmark's fk column.
                                bookmark.Url = reader.GetString(2);
                                list.Add(bookmark);
                            }
                        }
                    }
                }
            }
            catch (SQLiteException e)
            {
                // Only SQLiteException is caught here. The rows collected before the failure are
                // returned, and any other exception reaches the caller.
                Trace.TraceError("read firefox bookmark sqlite error:" + e.Message.ToString());
                return list;
            }
            return list;
        }
    }
}
