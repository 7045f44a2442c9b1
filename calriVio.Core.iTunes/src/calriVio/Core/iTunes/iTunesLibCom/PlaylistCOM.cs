/*
 * Manages user playlists in the library source through the shared automation object. It finds
 * playlists by name, creates, renames and deletes them, and adds files to a playlist or checks
 * whether it holds a track. Name lookups use the Playlists indexer, which returns null for unknown
 * names. AddTrackToPlaylist and CheckPlaylistExistTrack share the _currPlaylist cache and reuse it
 * while the requested name matches, so repeated calls on one playlist search only once.
 */
using calriVio.Core.iTunes.iTunesLibCom.Model;
using System;
using System.Diagnostics;
using iTunesLib;

namespace calriVio.Core.iTunes.iTunesLibCom
{
    public class PlaylistCOM : iTunesLibCOM
    {
        public PlaylistCOM()
        {
            // Connects the shared application object before any method here uses itApp.
            InitiTunesInstence();
        }

        public bool CheckPlayListIsExist(string playlistName)
        {
            bool ret = false;
            // Only this method checks for a cleared app or a Failed state; it returns false
            // instead of throwing.
            if (itApp == null || LibState == iTunesLibState.Failed)
            {
                return false;
            }

            if (itApp.LibrarySource == null)
            {
                return false;
            }
            IITPlaylistCollection lstCollect = itApp.LibrarySource.Playlists;
            if (lstCollect == null)
            {
                return false;
            }

            // Indexing by name returns null when no playlist has that name, which maps to false.
            IITPlaylist itList = lstCollect[playlistName];
            if (itList != null)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        public PlaylistModel FindPlaylist(string playlistName)
        {
            // Only Index, Name and PlaylistID are copied; ItPlayList, TrackCount and PlayKind keep
            // their defaults.
            PlaylistModel ret = new PlaylistModel();
            IITPlaylistCollection lstCollect = itApp.LibrarySource.Playlists;
            if (lstCollect == null)
            {
                return null;
            }

            IITPlaylist itList = lstCollect[playlistName];
            if (itList == null)
            {
                return null;
            }
            ret.Index = itList.Index;
            ret.Name = itList.Name;
            ret.PlaylistID = itList.playlistID;            
            return ret;
        }

        public bool DeletePlaylist(string playlistName)
        {
            PlaylistModel ret = new PlaylistModel();
            IITPlaylistCollection lstCollect = itApp.LibrarySource.Playlists;
            if (lstCollect == null)
            {
                Trace.TraceError("Con't Find the Playlists");
                return false;
            }

            IITPlaylist itList = lstCollect[playlistName];
            if (itList == null)
            {
                Trace.TraceError("Con't Find the PlayListName");
                return false;
            }
            // Returns false only when the lookup fails; once Delete returns, the result is true.
            itList.Delete();
            this._currPlaylist = null;
            return true;
        }

        public bool ReNamePlayList(string playListName, string NewName)
        {
            PlaylistModel ret = new PlaylistModel();
            IITPlaylistCollection lstCollect = itApp.LibrarySource.Playlists;
            if (lstCollect == null)
            {
                Trace.TraceError("Con't Find the Playlists");
                return false;
            }

            IITPlaylist itList = lstCollect[playListName];
            if (itList == null)
            {
                Trace.TraceError("Con't Find the PlayListName");
                return false;
            }
            // Renames in place without checking whether another playlist already uses NewName.
            itList.Name = NewName;
            return true;
        }

        /// <summary>
        /// Create a new Playlist
        /// </summary>
        public PlaylistModel CreatePlayList(string playlistName)
        {
            PlaylistModel ret = null;

            // Returns null when the player gives back no playlist; otherwise it copies the new
            // playlist's index, name and id.
            IITPlaylist itList = itApp.CreatePlaylist(playlistName);
            if (itList != null)
            {
                ret = new PlaylistModel();
                ret.Index = itList.Index;
                ret.Name = itList.Name;
                ret.PlaylistID = itList.playlistID;
            }
            return ret;
        }

        private IITPlaylist SearchPlaylist(string playlistName)
        {
            // The cache refresh uses this lookup; it gives null when the collection is missing or
            // the name is unknown.
            IITPlaylistCollection playlists = itApp.LibrarySource.Playlists;
            if (playlists == null)
            {
                return null;
            }
            return playlists[playlistName];
        }

        public bool AddTrackToPlaylist(string filePath, PlaylistModel playlistItem)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }

            if (playlistItem == null)
            {
                return false;
            }
            // Reuses the cache while the names match: two adds to "Road" search once, and a
            // following add to "Gym" searches again.
            if (this._currPlaylist == null)
            {
                this._currPlaylist = SearchPlaylist(playlistItem.Name);
            }
            else if (this._currPlaylist.Name != playlistItem.Name)
            {
                this._currPlaylist = SearchPlaylist(playlistItem.Name);
            }           

            // The cast needs a user playlist. AddFile returns an operation status, and any
            // non-null status counts as success.
            if (this._currPlaylist != null && ((IITUserPlaylist)this._currPlaylist).AddFile(filePath) != null)
            {
                return true;
            }
            return false;
        }

        public bool CheckPlaylistExistTrack(string trackName, PlaylistModel playlistItem)
        {
            if (playlistItem == null)
            {
                return false;
            }
            if (this._currPlaylist == null)
            {
                this._currPlaylist = SearchPlaylist(playlistItem.Name);
            }
            else if (this._currPlaylist.Name != playlistItem.Name)
            {
                this._currPlaylist = SearchPlaylist(playlistItem.Name);
            }            

            // ItemByName searches only this playlist's tracks; a non-null result means a track
            // with that name is present.
            if (this._currPlaylist != null && ((IITUserPlaylist)this._currPlaylist).Tracks.get_ItemByName(trackName) != null)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Set only by AddTrackToPlaylist and CheckPlaylistExistTrack, and compared with the
        /// requested playlist by Name on each call.
        /// </summary>
        private IITPlaylist _currPlaylist = null;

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
