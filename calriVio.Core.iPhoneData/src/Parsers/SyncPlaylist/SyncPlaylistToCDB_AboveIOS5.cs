/*
 * Applies on-device playlist edits to the library copy for devices on the newer sync path.
 * StartSync lists the device's iTunes folder and sends each Playlist_ entry to the deletion
 * handler and each OnTheGoPlaylist_ entry to the rebuild handler. It then does the same for the
 * fixed Playlist.plist and OnTheGoPlaylist.plist files. Both handlers copy the file into the
 * session temp folder and read it as a property list dictionary. Every handled path is recorded in
 * filePaths, so CleanUp, called after StartSync, can delete the device files and their .cig
 * companions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Diagnostics;
using calriVio.Utilities.Plist;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneConnector;

namespace calriVio.Core.iPhoneData.Parsers.SyncPlaylist
{
    class SyncPlaylistToCDB_AboveIOS5: ISyncPlaylistToCDB
    {
        protected IPod _iPod;
        /// <summary>
        /// Device paths of the change files handled by StartSync; CleanUp deletes each path and the
        /// same path with ".cig" appended.
        /// </summary>
        protected List<string> filePaths = new List<string>();

        public SyncPlaylistToCDB_AboveIOS5(IPod iPod)
        {
            _iPod = iPod;
        }
        public void StartSync()
        {
            Trace.TraceInformation("Begin Sync PlayListToCDB");
            if (_iPod == null)
            {
                Trace.TraceError("Current Device NotExist!");
                return;
            }
            if (_iPod.FileSystem.GetProvider() != null)
            {
                Trace.TraceInformation("Sync File is exist，get information from iTunes");
                List<IPhoneFileInfo> lists = ((IPhone)_iPod.FileSystem.GetProvider()).GetItemsInDirectory(_iPod.FileSystem.ITunesFolderPath, DirectoryItems.directoryOnly);
                if (lists != null)
                {
                    foreach (IPhoneFileInfo info in lists)
                    {
                        // LastIndexOf("cig") < 0 means "cig" appears nowhere in the name; for
                        // example Playlist_3.plist passes, while Playlist_3.plist.cig is skipped.
                        if (info.Name.StartsWith("Playlist_")&&info.Name.LastIndexOf("cig")<0)
                        {
                            filePaths.Add(info.Path);
                            // The path is recorded before handling, so CleanUp deletes it even
                            // when the file turns out to be a sync marker.
                            SnycDeletedPlaylist(info.Name, info.Path);
                        }
                        else if (info.Name.StartsWith("OnTheGoPlaylist_") && info.Name.LastIndexOf("cig") < 0)
                        {
                            filePaths.Add(info.Path);
                            SnycOnTheGoPlaylist(info.Name, info.Path);
                        }
                    }
                }
                // Files with these fixed names are handled after the listed entries; they have the
                // same format as the numbered ones.
                if (_iPod.FileSystem.FileExists(Path.Combine(_iPod.FileSystem.ITunesFolderPath, "OnTheGoPlaylist.plist")))
                {
                    string path = Path.Combine(_iPod.FileSystem.ITunesFolderPath, "OnTheGoPlaylist.plist");
                    filePaths.Add(path);
                    SnycOnTheGoPlaylist("OnTheGoPlaylist.plist", path);
                }
                if (_iPod.FileSystem.FileExists(Path.Combine(_iPod.FileSystem.ITunesFolderPath, "Playlist.plist")))
                {
                    string path = Path.Combine(new string[] { Path.Combine(_iPod.FileSystem.ITunesFolderPath, "Playlist.plist") });
                    filePaths.Add(path);
                    SnycDeletedPlaylist("Playlist.plist",path);
                }
                Trace.TraceInformation("Sync PlayListToCDB Completed!");
            }
        }


        /// <summary>
        /// Removes a playlist from the library only when the file's playlistDeleted flag is true
        /// and playlistPersistentID names an existing playlist. A name of SYNC_MARKER ends
        /// handling, and a missing flag or id leaves the library unchanged.
        /// </summary>
        private void SnycDeletedPlaylist(string fileName, string path)
        {
            if (_iPod.FileSystem.FileExists(path))
            {
                Trace.TraceInformation(string.Format( "Check isExist {0} File!", path) );
                // The temp copy is named after the device file, so a later file with the same name
                // overwrites an earlier copy.
                string temp = Path.Combine(_iPod.Session.TempFilesPath, fileName);
                _iPod.FileSystem.CopyFileFromDevice(path,temp);
                Trace.TraceInformation(string.Format("Copy file from {0} to {1}", path, temp));
                // The cast requires the plist root to be a dictionary; the casts below likewise
                // require the flag to be a bool and the id to be a long.
                Dictionary<string, object> dic = (Dictionary<string, object>)PListReadWrite.readPlist(temp);
                if (dic.ContainsKey("name"))
                {
                    string name =(string) dic["name"];
                    if ("SYNC_MARKER".Equals(name))
                    {
                        return;
                    }
                }
                //get playlist status ,if deleted then delete from db
                if (dic.ContainsKey("playlistDeleted"))
                {
                    bool playlistDeleted = (bool)dic["playlistDeleted"];
                    if (dic.ContainsKey("playlistPersistentID"))
                    {
                        long playlistId = (long)dic["playlistPersistentID"];
                        if (playlistDeleted)
                        {
                            //删除此Playlist,
                            Playlist playlist=_iPod.Playlists.GetPlaylistById(playlistId);
                            if (playlist != null)
                            {
                                _iPod.Playlists.Remove(playlist,false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds a playlist from the file's track list. It looks the playlist up by
        /// playlistPersistentID, creates it under the file's name if it is absent or empties it if
        /// it is present, then appends each listed track found by database id, in file order. Ids
        /// not found in the library are skipped.
        /// </summary>
        private void SnycOnTheGoPlaylist(string fileName, string path)
        {
            if (_iPod.FileSystem.FileExists(path))
            {
                Trace.TraceInformation(string.Format("Check {0} File isExist and AddorDelete Music!", path));
                string temp = Path.Combine(_iPod.Session.TempFilesPath, fileName);
                _iPod.FileSystem.CopyFileFromDevice(path, temp);
                Dictionary<string, object> dic = (Dictionary<string, object>)PListReadWrite.readPlist(temp);
                // A file without a name key gets an empty name, so a new playlist created from it
                // is unnamed.
                string playlistName = "";
                if (dic.ContainsKey("name"))
                {
                    playlistName = (string)dic["name"];
                    if ("SYNC_MARKER".Equals(playlistName))
                    {
                        return;
                    }
                }
                // Both playlistPersistentID and trackPersistentIDs are read by indexer, so the
                // file must contain them or KeyNotFoundException is thrown.
                long playlistPersistentID = (long)dic["playlistPersistentID"];
                List<object> trackPersistentIDs = new List<object>();
                if (dic["trackPersistentIDs"] != null)
                {
                    trackPersistentIDs = (List<object>)dic["trackPersistentIDs"];
                }
                Playlist pl = _iPod.Playlists.GetPlaylistById(Convert.ToInt64(playlistPersistentID));
                if (pl == null)
                {
                    pl = _iPod.Playlists.Add(playlistPersistentID, playlistName);
                }
                else
                {
                    // Clearing first makes the playlist match the device list exactly; for
                    // example, a device list [A, C] replaces library contents [A, B] with [A, C].
                    pl.RemoveAllItems();
                }
                Trace.TraceInformation("Add Music");
                foreach (object o in trackPersistentIDs)
                {
                    Track track = _iPod.Tracks.FindByDBId((long)o);
                    if (track != null)
                    {
                        pl.AddTrack(track);
                    }
                }
            }
        }

        /// <summary>
        /// filePaths is filled only by StartSync, so calling this first deletes nothing.
        /// </summary>
        public void CleanUp()
        {
            foreach (string filePath in filePaths)
            {
                _iPod.FileSystem.DeleteFile(filePath);
                _iPod.FileSystem.DeleteFile(filePath+".cig");
            }
        }
    }
}
