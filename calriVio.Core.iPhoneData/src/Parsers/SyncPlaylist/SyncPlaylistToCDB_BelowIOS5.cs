/*
 * Reads the playlist change files the phone leaves in its iTunes folder and applies them to the
 * in-memory playlist collection. StartSync picks every file named "Playlist_…" that does not
 * contain "cig", then Playlist.plist if present. SnycPlaylist copies each file to the session temp
 * folder and reads it as a property list. A file with a name creates a playlist or clears and
 * refills it, and a file without one can delete a playlist. Every picked device path goes into
 * filePaths, so CleanUp must be called after StartSync to remove those files.
 */
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.SyncPlaylist
{
    class SyncPlaylistToCDB_BelowIOS5 : ISyncPlaylistToCDB
    {
        protected IPod _iPod;
        /// <summary>
        /// Filled by StartSync and never cleared, so calling CleanUp twice deletes the same paths
        /// again.
        /// </summary>
        protected List<string> filePaths = new List<string>();
        public SyncPlaylistToCDB_BelowIOS5(IPod iPod)
        {
            _iPod = iPod;
        }

        public void StartSync()
        {
            // With no provider nothing is read, filePaths stays empty and CleanUp deletes nothing.
            if (_iPod.FileSystem.GetProvider() != null)
            {
                List<IPhoneFileInfo> files = ((IPhone)(_iPod.FileSystem.GetProvider())).GetItemsInDirectory(_iPod.FileSystem.ITunesFolderPath, DirectoryItems.Files);
                foreach (IPhoneFileInfo item in files)
                {
                    if (item.Name.StartsWith("Playlist_") && item.Name.LastIndexOf("cig") < 0)
                    {
                        filePaths.Add(item.Path);
                        SnycPlaylist(item.Name, item.Path);
                    }
                }

                // Playlist.plist is handled after all Playlist_ files, so its changes win where
                // both touch the same playlist.
                if (_iPod.FileSystem.FileExists(System.IO.Path.Combine(_iPod.FileSystem.ITunesFolderPath, "Playlist.plist")))
                {
                    string strTemp = System.IO.Path.Combine(_iPod.FileSystem.ITunesFolderPath, "Playlist.plist");
                    filePaths.Add(System.IO.Path.Combine(new string[] { strTemp }));
                    SnycPlaylist("Playlist.plist", strTemp);
                }
            }

        }

        private void SnycPlaylist(string fileName, string path)
        {
            if (_iPod.FileSystem.FileExists(path))
            {
                // The plist is parsed from a local copy that keeps the device file name.
                string playlistRecordPath = System.IO.Path.Combine(_iPod.Session.TempFilesPath, fileName);

                _iPod.FileSystem.CopyFileFromDevice(path, playlistRecordPath);
                var playlist = (Dictionary<string, object>)PListReadWrite.readPlist(playlistRecordPath);
                String name = "";

                if (playlist.ContainsKey("name"))
                {
                    name = (String)playlist["name"];
                    // A SYNC_MARKER playlist is not applied, but its path is already in filePaths,
                    // so CleanUp still deletes it.
                    if ("SYNC_MARKER".Equals(name))
                    {
                        return;
                    }
                    long playlistPersistentID = (long)playlist["playlistPersistentID"];
                    List<object> trackPersistentIDs = new List<object>();

                    if (playlist["trackPersistentIDs"] != null)
                    {
                        trackPersistentIDs = (List<object>)playlist["trackPersistentIDs"];
                    }
                    // A matching persistent ID keeps the playlist and replaces its contents. For
                    // example, existing tracks A,B and a file listing B,C end up as B,C.
                    Playlist iPodPlaylist = _iPod.Playlists.GetPlaylistById(Convert.ToInt64(playlistPersistentID));
                    if (iPodPlaylist == null)
                    {
                        iPodPlaylist = _iPod.Playlists.Add(playlistPersistentID, name);
                    }
                    else
                    {
                        iPodPlaylist.RemoveAllItems();
                    }

                    foreach (object trackpersistentid in trackPersistentIDs)
                    {
                        Track iPodTrack = _iPod.Tracks.FindByDBId((long)trackpersistentid);
                        // IDs with no matching track are skipped, and the kept tracks follow the
                        // file's order.
                        if (iPodTrack != null)
                        {
                            iPodPlaylist.AddTrack(iPodTrack);
                        }
                    }
                }
                else if (playlist.ContainsKey("playlistDeleted"))
                {
                    bool playlistDeleted = (bool)playlist["playlistDeleted"];
                    long playlistID = (long)playlist["playlistPersistentID"];

                    // A false flag or an unknown ID changes nothing.
                    if (playlistDeleted)
                    {
                        var iPodPlaylist = _iPod.Playlists.GetPlaylistById(playlistID);
                        if (iPodPlaylist != null)
                        {
                            _iPod.Playlists.Remove(iPodPlaylist, false);
                        }
                    }
                }

            }

        }

        public void CleanUp()
        {
            foreach (string item in filePaths)
            {
                _iPod.FileSystem.DeleteFile(item);
            }
        }
    }
}
