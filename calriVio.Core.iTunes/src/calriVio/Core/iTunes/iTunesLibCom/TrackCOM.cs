/*
 * Works on tracks of the main library playlist through the shared automation object. It searches
 * by field, checks whether a name exists, adds files and deletes tracks by database id. Search
 * results are copied into plain iTunesTrack entities, so callers hold no automation objects. Every
 * failure from the player is caught and traced. It is reported as an empty list, false, or an id
 * left out of the returned list, never as an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using calriVio.Core.iTunes.iTunesLibCom.Model;
using iTunesLib;

namespace calriVio.Core.iTunes.iTunesLibCom
{
    public class TrackCOM : iTunesLibCOM
    {
        public TrackCOM()
        {
            // Connects the shared application object before any method here uses itApp.
            InitiTunesInstence();
        }

        #region Public Method

        /// <summary>
        /// Search iTunesLibrary Track Information
        /// </summary>
        public List<iTunesTrack> SearchTrackInfo(string searchText, SearechEnum searchType)
        {
            // Maps SearechEnum to the SDK search field; a value not listed keeps the Artists
            // default.
            ITPlaylistSearchField searchField = ITPlaylistSearchField.ITPlaylistSearchFieldArtists;
            switch (searchType)
            {
                case SearechEnum.SearchFieldAll:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldAll;
                    break;
                case SearechEnum.SearchFieldAlbums:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldAlbums;
                    break;
                case SearechEnum.SearchFieldArtists:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldArtists;
                    break;
                case SearechEnum.SearchFieldComposers:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldComposers;
                    break;
                case SearechEnum.SearchFieldSongNames:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldSongNames;
                    break;
                case SearechEnum.SearchFieldVisible:
                    searchField = ITPlaylistSearchField.ITPlaylistSearchFieldVisible;
                    break;
            }
            List<iTunesTrack> ret = new List<iTunesTrack>();
            IEnumerable<IITTrack> arrayTrack=null;

            try
            {
                //If Search Text is Null, Not Searched
                if (string.IsNullOrEmpty(searchText))
                {
                    // With no search text, every library track with a non-empty artist is returned
                    // instead of searching. The null-conditional gives null when there is no
                    // library playlist, which ends in an empty list.
                    arrayTrack = itApp.LibraryPlaylist?.Tracks.Cast<IITTrack>().Where(t => !string.IsNullOrEmpty(t.Artist));
                }
                else
                {
                    // The search result may be null, and then arrayTrack stays null and the
                    // returned list stays empty.
                    var collection = itApp.LibraryPlaylist.Search(searchText, searchField);
                    arrayTrack = collection?.Cast<IITTrack>();
                }
            }
            catch (Exception)
            {
                // An exception leaves arrayTrack null, so the caller gets an empty list rather
                // than an error.
                Trace.TraceError("Search iTunes Track Is Error.");
            }

            // The sequence is lazy: Count() and the foreach each enumerate the COM collection
            // again, so the artist filter runs over every track twice.
            if (arrayTrack != null)
            {
                //If arrayTrack' Count >0
                if (arrayTrack.Count() > 0)
                {
                    foreach (var item in arrayTrack)
                    {
                        // Copies only Artist, Album and Name; Enabled and Genre stay at their
                        // defaults.
                        iTunesTrack track = new iTunesTrack();
                        track.Artist = item.Artist;
                        track.Album = item.Album;
                        track.Name = item.Name;
                        ret.Add(track);
                    }
                    //Set iTunesCollection is Null
                    arrayTrack = null;
                    //Garbage Collection
                    GC.Collect();
                }
            }
            return ret;
        }

        public bool CheckTrackIsExistiTunesLib(string itemName)
        {
            // Returns false when the player has quit or there is no library playlist; any COM
            // error during the lookup also gives false.
            if (itApp?.LibraryPlaylist == null)
            {
                return false;
            }
            IITTrackCollection trackLib = itApp.LibraryPlaylist.Tracks;
            if (trackLib != null)
            {
                try
                {
                    // ItemByName matches a track name across the whole library; a non-null result
                    // means at least one track has that name.
                    if (trackLib.get_ItemByName(itemName) != null)
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Message:" + ex.ToString());
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Add file to iTunesLibrary
        /// </summary>
        public bool AddFileToiTunesLib(string filePath, string Album, string Artist, int playCount)
        {
            // Returns true only when AddFile gives back a status object; an exception or a null
            // status gives false.
            IITOperationStatus ret = null;
            try
            {
                if (itApp.LibraryPlaylist == null)
                {
                    Trace.TraceInformation("Library Playlist Is Null.");
                    return false;
                }

                // Only an empty path is rejected here; a path that does not exist is left for
                // AddFile to handle.
                if (string.IsNullOrEmpty(filePath))
                {
                    Trace.TraceInformation(string.Format("File NotExist."));
                    return false;
                }

                //add a file to iTunes.
                ret = itApp.LibraryPlaylist.AddFile(filePath);

                //get the tracks that were added.
                if (ret != null)
                {
                    IITTrackCollection itTrackCollection = ret.Tracks;
                }
            }
            catch (Exception ex)
            {
                ret = null;
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            if (ret == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Add file to iTunesLibrary
        /// </summary>
        public bool AddFileToiTunesLib(string filePath)
        {
            // This overload has no null checks. A missing library playlist or status, or any error
            // while looping over the added tracks, ends in the catch and returns false.
            IITOperationStatus ret = null;
            try
            {
                //add a file to iTunes.
                ret = itApp.LibraryPlaylist.AddFile(filePath);

               //get the tracks that were added.
                foreach (var itTrack in ret.Tracks)
                {
                    IITTrack addedTrack = (IITTrack)itTrack;
                }

            }
            catch (Exception ex)
            {
                ret = null;
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            if (ret == null)
            {
                return false;
            }
            return true;            
        }

        /// <summary>
        /// AddTrack to iTunesLibrary
        /// </summary>
        public bool AddFileToiTunesLib(string filePath, AddFileEnum fileEnum)
        {
            bool ret = false;
            IITOperationStatus opStatus = null;
            try
            {
                //add a file to iTunes.
                opStatus = itApp.LibraryPlaylist.AddFile(filePath);
            }
            catch (Exception ex)
            {
                opStatus = null;
                Trace.TraceError(string.Format("StackTrace:{0}---Message:{1}", ex.StackTrace, ex.Message));
            }
            //Addd a File to iTunesLibrary is Successful
            if (opStatus != null)
            {
                // The result depends only on AddFile returning a status; the else branch reads a
                // track but never sets ret.
                ret = true;                
            }
            else
            {
                IITTrackCollection itCollection=itApp?.LibraryPlaylist?.Tracks;
                if (itCollection!=null && itCollection.Count>0)
                {
                    IITTrack track = itCollection[itCollection.Count - 1];
                }
            }
            return ret;
        }

        /// <summary>
        /// Batch Delete trackId from iTunesLibrary
        /// </summary>
        public List<Int32> DeleteFileFromiTunes(List<Int32> trackIdList)
        {
            // Reconnects the shared application before the batch; a single-id call does not
            // reconnect.
            InitiTunesInstence();
            List<Int32> DeleteSuccID = new List<int>();

            // A null or empty list gives an empty result.
            if (trackIdList != null && trackIdList.Count > 0)
            {
                foreach (var item in trackIdList)
                {
                    // Each id scans the library separately, so ids [5, 9] where only 9 exists
                    // return [9]. Ids [7, 7] return [7] because the second scan no longer finds
                    // the track.
                    bool single_deleted = DeleteFileFromiTunes(item);
                    if (single_deleted == true)
                    {
                        DeleteSuccID.Add(item);
                    }
                }                
            }
            return DeleteSuccID;
        }

        /// <summary>
        /// Delete trackId from iTunesLibrary
        /// </summary>
        public bool DeleteFileFromiTunes(int trackId)
        {
            bool deleteSucc = false;
            try
            {
                IITTrackCollection trackcols = itApp.LibraryPlaylist.Tracks;
                if (trackcols != null && trackcols.Count > 0)
                {
                    // The track collection is indexed from 1 to Count inclusive, and the scan
                    // stops at the first track deleted.
                    for (int i = 1; i <= trackcols.Count; i++)
                    {
                        if (trackcols[i].TrackDatabaseID == trackId)
                        {
                            try
                            {
                                // If Delete throws, the error is traced and the scan goes on, so
                                // the result stays false unless a later track with the same id is
                                // deleted.
                                trackcols[i].Delete();
                                deleteSucc = true;
                                break;
                            }
                            catch (Exception e)
                            {
                                Trace.TraceError("Delete iTunes signle track failed: " + e.Message);
                            }
                        }
                    }                   
                }
            }
            catch (Exception e)
            {
                // Errors outside the per-track delete, such as a missing library playlist, are
                // traced and give false.
                Trace.TraceError("Delete iTunes track failed: " + e.Message);
            }

            return deleteSucc;
        }

        #endregion

        #region Override Method

        /// <summary>
        /// Minimizes the browser window and passes on its true/false result.
        /// </summary>
        public override bool SetiTunesWindowMinmized()
        {
            //Set Window Mininzed
            return ControliTunesBrowserWindow(WindowType.Minimized, true);
        }

        #endregion
    }
}
