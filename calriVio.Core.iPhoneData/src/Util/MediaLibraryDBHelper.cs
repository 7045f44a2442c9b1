/*
 * Finds cover-art image paths for music tracks by querying the device's media library SQLite
 * database, with queries chosen by system version. The constructor reads the device's major
 * version, and OpenDataBase must succeed before any read method runs, because they all use the one
 * shared connection. The track-level readers add ArtworkEntity paths to each track's ArtworkList.
 * They either take a stored relative path directly or hash a stored token with SHA-1 and turn the
 * hash into a folder and file name. ReadTrackArtworkInfos fills a per-instance cache that
 * ReadTrackArtworkFileName later reads, and UnReleaseData clears it.
 */
using calriVio.Core.iPhoneData.Entity;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities.Converts;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace calriVio.Core.iPhoneData.Util
{
    public class MediaLibraryDBHelper
    {
        #region 字段

        /// <summary>
        /// sqllightdb数据库链接
        /// </summary>
        private SQLiteConnection _libraryConnection;

        /// <summary>
        /// Maps a track key to its artwork_cache_id and is filled only by ReadTrackArtworkInfos. On
        /// 7.x devices the key is sync_id, otherwise item_pid, and the first row seen for a key is
        /// kept.
        /// </summary>
        private Dictionary<long, long> artworkDict = new Dictionary<long, long>();

        private IPod _ipod;

        /// <summary>
        /// Major system version, which stays 8 when the device reports an empty version string.
        /// </summary>
        private int versionchat = 8;

        public int VersionChat
        {
            get { return versionchat; }
        }

        #endregion

        #region 构造函数

        public MediaLibraryDBHelper(IPod ipod)
        {
            _ipod = ipod;
            // Runs during construction, so VersionChat and the version-dependent paths are settled
            // before any other call.
            GetDeviceVersion();
        }

        private void GetDeviceVersion()
        {
            string versionText = _ipod.DeviceInfo.Version;
            if (!string.IsNullOrEmpty(versionText))
            {
                Version version = ConvertTool.ConverStringToVersion(versionText);
                // Only the Major part is kept, so the minor and build parts of the version play no
                // role here.
                versionchat = version.Major;
            }
        }

        #endregion

        #region 数据库方法

        /// <summary>
        /// 打开数据库连接
        /// </summary>
        public bool OpenDataBase()
        {
            // Returns false when there is no device, when no database path can be obtained, or
            // when opening throws. The catch swallows the exception, so callers only see the flag.
            bool rslt = true;
            try
            {
                if (_ipod == null) return false;
                // An empty path means the database files have not been pulled from the device yet,
                // so extraction runs once and the path is checked again.
                if (string.IsNullOrEmpty(_ipod.MediaDBPath))
                {
                    ExtractDeviceDBFiles ext = new ExtractDeviceDBFiles(_ipod, ExtractType.MediaLibrary);
                    ext.StartExtract();
                    if (string.IsNullOrEmpty(_ipod.MediaDBPath))
                    {
                        Trace.TraceError("Read MediaDataBase Is Error.");
                        return false;
                    }
                }
                // Every read method in this class runs its commands on this connection, so they
                // cannot work until this line has succeeded.
                this._libraryConnection = new SQLiteConnection("Data Source=" + _ipod.MediaDBPath + ";Version=3;");
                _libraryConnection.Open();
                rslt = true;
            }
            catch (Exception)
            {
                rslt = false;
            }
            return rslt;
        }

        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void CloseDB()
        {
            // Does nothing when OpenDataBase never created a connection.
            if (this._libraryConnection != null)
            {
                this._libraryConnection.Close();
                this._libraryConnection.Dispose();
            }
        }

        #endregion

        #region 读取Artwork数据

        /// <summary>
        /// For each track, this first looks for artwork_token rows whose entity_pid equals the
        /// track's DBId. Only when those give no non-empty path does it fall back to treating DBId
        /// as a sync_id and resolving it through item_store. Each matching row with a path adds one
        /// entry under the Originals folder, so a track can gain several.
        /// </summary>
        public void ReadiOS9ArtworkItems(List<Track> MediaTracks)
        {
            string artWorkPath = @"/iTunes_Control/iTunes/Artwork/Originals";
            foreach (Track track in MediaTracks)
            {
                long pid = 0;
                using (SQLiteCommand Artcmd = new SQLiteCommand(@"SELECT item_pid FROM item_store where sync_id = @sync_id", this._libraryConnection))
                {
                    Artcmd.Parameters.AddWithValue("@sync_id", track.DBId);
                    using (SQLiteDataReader reader = Artcmd.ExecuteReader())
                    {
                        // At most one row is read, so later rows for the same sync_id are ignored.
                        while (reader.Read())
                        {
                            pid = reader["item_pid"] != null ? long.Parse(reader["item_pid"].ToString()) : 0;
                            break;
                        }
                    }
                }
                if (pid == 0)
                    pid = track.DBId;
                bool isArtwork = false;
                // The scalar subquery uses the first matching artwork_token row. If there is none,
                // the comparison is against NULL and no artwork rows come back.
                using (SQLiteCommand Artcmd = new SQLiteCommand(@"select relative_path from artwork where artwork.artwork_token =(
select artwork_token from artwork_token where entity_pid = @entity_pid)", this._libraryConnection))
                {
                    Artcmd.Parameters.AddWithValue("@entity_pid", track.DBId);
                    using (SQLiteDataReader reader = Artcmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ArtworkEntity artwork = new ArtworkEntity();
                            string relativePath = reader["relative_path"] != null ? reader["relative_path"].ToString() : "";
                            if (!string.IsNullOrEmpty(relativePath))
                            {
                                artwork.FilePath = Path.Combine(artWorkPath, relativePath);
                                track.ArtworkList.Add(artwork);
                                isArtwork = true;
                            }
                        }
                    }
                }

                // This second lookup runs only when the first query added nothing for this track.
                if (!isArtwork)
                {
                    using (SQLiteCommand Artcmd = new SQLiteCommand(@"select relative_path from artwork where artwork.artwork_token =(
select artwork_token from artwork_token where entity_pid = (
select item_pid from item_store where sync_id =@sync_id))", this._libraryConnection))
                    {
                        Artcmd.Parameters.AddWithValue("@sync_id", track.DBId);
                        using (SQLiteDataReader reader = Artcmd.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ArtworkEntity artwork = new ArtworkEntity();
                                string relativePath = reader["relative_path"] != null ? reader["relative_path"].ToString() : "";
                                if (!string.IsNullOrEmpty(relativePath))
                                {
                                    artwork.FilePath = Path.Combine(artWorkPath, relativePath);
                                    track.ArtworkList.Add(artwork);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves DBId, as a sync_id, to an item_pid, then to the item's sync_artwork_token, then
        /// to artwork rows sharing that token. Each non-empty relative_path adds one entry under
        /// the Originals folder. If any link in the chain is missing, the track's list is left
        /// unchanged.
        /// </summary>
        public void ReadiOS8ArtworkItems(List<Track> MediaTracks)
        {
            string artWorkPath = @"/iTunes_Control/iTunes/Artwork/Originals";
            foreach (Track track in MediaTracks)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(@"select relative_path from artwork where artwork.artwork_token =(
select sync_artwork_token from item_artwork where item_pid = (
select item_pid from item_store where sync_id =@sync_id))", this._libraryConnection))
                {
                    cmd.Parameters.AddWithValue("@sync_id", track.DBId);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ArtworkEntity artwork = new ArtworkEntity();
                            string relativePath = reader["relative_path"] != null ? reader["relative_path"].ToString() : "";
                            if (!string.IsNullOrEmpty(relativePath))
                            {
                                artwork.FilePath = Path.Combine(artWorkPath, relativePath);
                                track.ArtworkList.Add(artwork);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Instead of reading a stored path, this hashes each sync_artwork_token and builds the
        /// file path from the hash, so the result depends on GetIos8ArtworkFileName checking the
        /// device file system. Every item_artwork row with a non-empty token adds one entry.
        /// </summary>
        public void ReadNewIosArtworkItems(List<Track> MediaTracks)
        {
            foreach (Track track in MediaTracks)
            {
                string sql = @"select sync_artwork_token from item_artwork where item_artwork.item_pid =(select item_pid from item_store where sync_id =@sync_id)";
                using (SQLiteCommand Artcmd = new SQLiteCommand(sql, this._libraryConnection))
                {
                    Artcmd.Parameters.AddWithValue("@sync_id", track.DBId);
                    using (SQLiteDataReader reader = Artcmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            ArtworkEntity artwork = new ArtworkEntity();
                            string cacheId = reader["sync_artwork_token"] != null ? reader["sync_artwork_token"].ToString() : "";
                            if (!string.IsNullOrEmpty(cacheId))
                            {
                                // The token is hashed in its text form, so the same token always
                                // maps to the same 40-character hex string.
                                string hash = ConvertArtworkCacheID(cacheId);
                                string relativePath = GetIos8ArtworkFileName(hash);
                                artwork.FilePath = relativePath;
                                track.ArtworkList.Add(artwork);
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region 电视中封面数据的读取

        /// <summary>
        /// Returns each distinct non-null, non-empty format_id from artwork_info once, since GROUP
        /// BY collapses duplicates. The list is empty when the table has no rows.
        /// </summary>
        public List<string> ReadArtworkFormatIDs()
        {
            string formatId = "";
            List<string> listFormat = new List<string>();
            using (SQLiteCommand cmd = new SQLiteCommand(@"SELECT format_id FROM artwork_info group by format_id", this._libraryConnection))
            {
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        formatId = reader["format_id"] != System.DBNull.Value ? reader["format_id"].ToString() : "";
                        if (!string.IsNullOrEmpty(formatId))
                        {
                            listFormat.Add(formatId);
                        }
                    }
                }
            }
            return listFormat;
        }

        /// <summary>
        /// Fills artworkDict from item_extra, and must run before ReadTrackArtworkFileName, which
        /// only reads the cache.
        /// </summary>
        public void ReadTrackArtworkInfos()
        {
            string sql = "";
            // On 7.x devices the key is the item's sync_id, found by joining item_store on
            // item_pid. Otherwise item_pid itself is the key, so lookups must use the matching
            // kind of id.
            if (_ipod.DeviceInfo.Version.StartsWith("7."))
            {
                sql = @"SELECT artwork_cache_id,item_store.sync_id as pid FROM item_store,item_extra where item_store.item_pid = item_extra.item_pid";
            }
            else
            {
                sql = @"SELECT artwork_cache_id,item_pid as pid FROM item_extra";
            }
            using (SQLiteCommand cmd = new SQLiteCommand(sql, this._libraryConnection))
            {
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        // The direct casts need both columns to come back as 64-bit integers, and
                        // a NULL becomes 0.
                        long artworkId = reader["artwork_cache_id"] != System.DBNull.Value ? (long)reader["artwork_cache_id"] : 0;
                        long dbId = reader["pid"] != System.DBNull.Value ? (long)reader["pid"] : 0;
                        // A duplicate key keeps its first value, and all rows with a NULL key
                        // share the key 0.
                        if (!artworkDict.ContainsKey(dbId))
                        {
                            artworkDict.Add(dbId, artworkId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string when the id is not cached or its cache id is 0. Otherwise it
        /// hashes the cache id's decimal text and maps the hash to a relative "folder/name" path
        /// under the Artwork folder.
        /// </summary>
        public string ReadTrackArtworkFileName(long DBId)
        {
            long artowrkId = 0;
            if (artworkDict.ContainsKey(DBId))
            {
                artowrkId = artworkDict[DBId];
            }
            if (artowrkId == 0)
            {
                return "";
            }
            string hash = ConvertArtworkCacheID(artowrkId.ToString());
            string relativeArtworkFilePath = GetArtworkFileName(hash);
            return relativeArtworkFilePath;
        }

        #endregion

        #region 取封面文件

        /// <summary>
        /// Builds "folder/name" from a hash: the folder comes from the first two hex characters,
        /// and the name is matched against files that actually exist in that folder.
        /// </summary>
        private string GetArtworkFileName(string hash)
        {
            if (string.IsNullOrEmpty(hash))
                return null;
            List<string> listStr = new List<string>();
            hash = hash.ToLower();
            string relativeArtworkFilePath = "";
            string folderName = GetArtworkFolderName(hash);
            if (!string.IsNullOrEmpty(folderName))
            {
                // For a 40-character SHA-1 hex string, Length - 24 is 16, so characters 2 through
                // 17 form the name to look for.
                relativeArtworkFilePath = hash.Substring(2, hash.Length - 24);
                // CheckFileName returns an empty string when nothing matches, which leaves the
                // result as the folder name followed by a slash.
                relativeArtworkFilePath = CheckFileName(folderName, relativeArtworkFilePath);
                relativeArtworkFilePath = folderName + "/" + relativeArtworkFilePath;
            }
            return relativeArtworkFilePath;
        }

        /// <summary>
        /// Returns an absolute device path under Originals, made of the bucket folder plus the
        /// remaining 38 hex characters with a .jpeg extension. It switches to .jpg when the .jpeg
        /// file is absent, and returns the .jpg path without checking that it exists.
        /// </summary>
        private string GetIos8ArtworkFileName(string hash)
        {
            if (string.IsNullOrEmpty(hash))
                return null;
            List<string> listStr = new List<string>();
            hash = hash.ToLower();
            string relativeArtworkFilePath = "";
            string folderName = GetArtworkFolderName(hash);
            if (!string.IsNullOrEmpty(folderName))
            {
                folderName = @"/iTunes_Control/iTunes/Artwork/Originals/" + folderName;

                relativeArtworkFilePath = hash.Substring(2, hash.Length - 2) + ".jpeg";
                relativeArtworkFilePath = folderName + "/" + relativeArtworkFilePath;

                if (!_ipod.FileSystem.FileExists(relativeArtworkFilePath))
                {
                    relativeArtworkFilePath = hash.Substring(2, hash.Length - 2) + ".jpg";
                    relativeArtworkFilePath = folderName + "/" + relativeArtworkFilePath;
                }
            }
            return relativeArtworkFilePath;
        }

        /// <summary>
        /// Scans the files in Artwork/folderName and compares the part of each file name before the
        /// first underscore with fileName. An exact match returns fileName. Otherwise both are
        /// compared with every '0' removed, and the file's own prefix is returned, so a file
        /// "a0b1_x" matches a requested "ab01" and gives "a0b1". The first match in listing order
        /// wins, and a missing folder, an empty folder or no match gives an empty string.
        /// </summary>
        private string CheckFileName(string folderName, string fileName)
        {
            string retFileName = "";
            string folderPath = @"/iTunes_Control/iTunes/Artwork/" + folderName;
            if (_ipod.FileSystem.DirectoryExists(folderPath))
            {
                List<FileInfoEntity> listFiles = _ipod.FileSystem.GetAllFiles(folderPath);
                if (listFiles != null)
                {
                    foreach (FileInfoEntity f in listFiles)
                    {
                        string[] fileStrArr = (f.FileName).Split(new char[] { '_' });
                        if (fileStrArr != null)
                        {
                            string fileStr = fileStrArr.First();
                            if (fileStr == fileName)
                            {
                                retFileName = fileName;
                                break;
                            }
                            else
                            {
                                string fileTemp = fileStr.Replace("0", "");
                                string fileNameTemp = fileName.Replace("0", "");
                                if (fileTemp == fileNameTemp)
                                {
                                    retFileName = fileStr;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return retFileName;
        }

        /// <summary>
        /// Takes the first two hex characters as the bucket folder. On any version not starting
        /// with "8.", a leading zero is dropped, so "0a" becomes "a" while "3f" stays. Callers
        /// lowercase the hash before calling.
        /// </summary>
        private string GetArtworkFolderName(string hash)
        {
            if (string.IsNullOrEmpty(hash))
                return null;
            string backetFolder = hash.Substring(0, 2);
            if (!_ipod.DeviceInfo.Version.StartsWith("8."))
            {
                if (backetFolder.StartsWith("0"))
                    backetFolder = backetFolder.Substring(1, backetFolder.Length - 1);
            }

            return backetFolder;
        }

        /// <summary>
        /// Computes SHA-1 over the UTF-8 bytes of the id text and returns the digest as 40
        /// uppercase hex characters with no separators. Empty input or any exception gives an empty
        /// string, which the path builders turn into null.
        /// </summary>
        private string ConvertArtworkCacheID(string CacheId)
        {
            string hash = "";
            if (string.IsNullOrEmpty(CacheId))
                return hash;
            try
            {
                SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
                byte[] hashByte = Encoding.UTF8.GetBytes(CacheId);
                byte[] digest = sha.ComputeHash(hashByte);//获取文本Sha1散列值为byte[]   
                sha.Clear();
                hashByte = null;
                sha.Dispose();
                hash = BitConverter.ToString(digest).Replace("-", "");
            }
            catch (Exception)
            {
                hash = "";
            }
            return hash;
        }

        #endregion

        #region 释放资源

        /// <summary>
        /// Disposes the connection and clears the field, so a repeated call does nothing.
        /// </summary>
        public void Disposable()
        {
            if (this._libraryConnection != null)
            {
                this._libraryConnection.Dispose();
                this._libraryConnection = null;
            }
        }

        /// <summary>
        /// Empties the cache filled by ReadTrackArtworkInfos, so ReadTrackArtworkFileName returns
        /// empty strings until the cache is filled again.
        /// </summary>
        public void UnReleaseData()
        {
            if (artworkDict != null)
            {
                artworkDict.Clear();
            }
        }
        #endregion
    }
}
