/*
 * Applies On-The-Go playlist edits to the library copy for older devices, handling both rebuilds
 * and deletions in one routine. StartSync lists the iTunes folder for OnTheGoPlaylist_ entries
 * without "cig" in their names, plus the fixed OnTheGoPlaylist.plist, and records each path for
 * CleanUp. Each file is copied to the session temp folder and read as a property list dictionary.
 * It is treated as a rebuild when it has a name key, or as a deletion when it has only a
 * playlistDeleted flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using calriVio.Utilities.Plist;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Parsers.SyncPlaylist
{
    class SnycPlaylistToCDB_BelowIOS4 : ISyncPlaylistToCDB
    {
        protected IPod _iPod;
        protected List<string> filePaths = new List<string>();

        public SnycPlaylistToCDB_BelowIOS4(IPod iPod)
        {
            _iPod = iPod;
        }

        public void StartSync()
        {
            // _iPod must not be null here, and the directory listing must be non-null, because it
            // is enumerated without a check.
            if (_iPod.FileSystem.GetProvider() != null)
            {
                List<IPhoneFileInfo> lists = ((IPhone)_iPod.FileSystem.GetProvider()).GetItemsInDirectory(_iPod.FileSystem.ITunesFolderPath, DirectoryItems.directoryOnly);
                foreach (IPhoneFileInfo info in lists)
                {
                    if (info.Name.StartsWith("OnTheGoPlaylist_") && info.Name.LastIndexOf("cig") < 0)
                    {
                        filePaths.Add(info.Path);
                        SnycPlaylist(info.Name, info.Path);
                    }
                }
                if (_iPod.FileSystem.FileExists(Path.Combine(_iPod.FileSystem.ITunesFolderPath, "OnTheGoPlaylist.plist")))
                {
                    string path = Path.Combine(_iPod.FileSystem.ITunesFolderPath, "OnTheGoPlaylist.plist");
                    filePaths.Add(path);
                    SnycPlaylist("OnTheGoPlaylist.plist", path);
                }
            }
        }


        /// <summary>
        /// A file with a name key is never checked for a deletion flag; the two cases exclude each
        /// other.
        /// </summary>
        private void SnycPlaylist(string fileName, string path)
        {
            if (_iPod.FileSystem.FileExists(path))
            {
                string temp = Path.Combine(_iPod.Session.TempFilesPath, fileName);
                _iPod.FileSystem.CopyFileFromDevice(path, temp);
                Dictionary<string, object> dic = (Dictionary<string, object>)PListReadWrite.readPlist(temp);
                string playlistName = "";
                if (dic.ContainsKey("name"))
                {
                    playlistName = (string)dic["name"];
                    if ("SYNC_MARKER".Equals(playlistName))
                    {
                        return;
                    }
                    // The id is only used when a playlist has to be created below; the lookup
                    // itself goes by name.
                    long playlistPersistentID = (long)dic["playlistPersistentID"];
                    List<object> trackPersistentIDs = new List<object>();
                    if (dic["trackPersistentIDs"] != null)
                    {
                        trackPersistentIDs = (List<object>)dic["trackPersistentIDs"];
                    }
                    // Existing playlists are matched by name rather than by persistent id, so two
                    // device files with the same name rebuild the same library playlist in turn.
                    Playlist pl = _iPod.Playlists.GetPlaylistByName(playlistName);
                    if (pl == null)
                    {
                        pl = _iPod.Playlists.Add(playlistPersistentID, playlistName);
                    }
                    else
                    {
                        pl.RemoveAllItems();
                    }
                    // Tracks are appended in file order, and ids with no matching library track
                    // are skipped.
                    foreach (object o in trackPersistentIDs)
                    {
                        Track track = _iPod.Tracks.FindByDBId((long)o);
                        if (track != null)
                        {
                            pl.AddTrack(track);
                        }
                    }
                }
                else if (dic.ContainsKey("playlistDeleted"))
                {
                    //get playlist status ,if deleted then delete from db
                    bool playlistDeleted = (bool)dic["playlistDeleted"];
                    // This branch is reached only for files without a name key, and such a file
                    // must carry playlistPersistentID, which is read by indexer.
                    long playlistId = (long)dic["playlistPersistentID"];
                    if (playlistDeleted)
                    {
                        //删除此Playlist,
                        Playlist playlist = _iPod.Playlists.GetPlaylistById(playlistId);
                        if (playlist != null)
                        {
                            _iPod.Playlists.Remove(playlist,false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes only the recorded change files; no ".cig" companions are removed here.
        /// </summary>
        public void CleanUp()
        {
            foreach (string filePath in filePaths)
            {
                _iPod.FileSystem.DeleteFile(filePath);
            }
        }
    }
}
