/*
 * Plain data carrier describing one playlist, filled with index, name and id by PlaylistCOM's
 * FindPlaylist and CreatePlayList. PlaylistCOM's track methods match playlists only by Name, which
 * starts as an empty string. PlaylistCOM never sets ItPlayList, TrackCount or PlayKind.
 */
using System;
using iTunesLib;

namespace calriVio.Core.iTunes.iTunesLibCom.Model
{
    public class PlaylistModel
    {
        private IITPlaylist _itPlayList;

        public IITPlaylist ItPlayList
        {
            get { return _itPlayList; }
            set { _itPlayList = value; }
        }
        private int _index;

        public int Index
        {
            get { return _index; }
            set { _index = value; }
        }
        private string _name="";

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _playlistID;

        public int PlaylistID
        {
            get { return _playlistID; }
            set { _playlistID = value; }
        }
        private int _trackCount;

        public int TrackCount
        {
            get { return _trackCount; }
            set { _trackCount = value; }
        }
        private int _playKind;

        public int PlayKind
        {
            get { return _playKind; }
            set { _playKind = value; }
        }

    }
}
