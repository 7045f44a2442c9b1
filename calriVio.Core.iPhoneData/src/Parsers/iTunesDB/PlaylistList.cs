/*
 * A playlist list of the media database ("mhlp"). Changes mark the database as changed, so that
 * it is saved.
 */
using System;
using System.Linq;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class PlaylistList : RecordList<Playlist>
    {
        public PlaylistList() : base("mhlp")
        {
        }

        internal MusicDatabase Database { get; set; }

        protected override Playlist NewItem()
        {
            return new Playlist();
        }

        public Playlist GetPlaylistByName(string name)
        {
            return _items.FirstOrDefault(p => !p.IsMaster && p.Name == name);
        }

        public Playlist GetPlaylistById(long id)
        {
            return _items.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>Adds an empty playlist with the given persistent id and name.</summary>
        public Playlist Add(long id, string name)
        {
            Playlist playlist = new Playlist(_iPod) { Id = id, Name = name };
            _items.Add(playlist);
            if (Database != null)
                Database.IsDirty = true;
            return playlist;
        }

        /// <summary>
        /// Removes the playlist; with removeTracks its tracks leave the track list too. The master
        /// playlist stays.
        /// </summary>
        public void Remove(Playlist playlist, bool removeTracks)
        {
            if (playlist == null || playlist.IsMaster || !_items.Remove(playlist))
                return;
            if (removeTracks && _iPod?.Tracks != null)
            {
                foreach (Track track in playlist.Tracks.ToList())
                {
                    _iPod.Tracks.BindingList.Remove(track);
                }
            }
            if (Database != null)
                Database.IsDirty = true;
        }

        internal void ResolveTracks(IPod iPod, TrackList tracks)
        {
            foreach (Playlist playlist in _items)
            {
                playlist.ResolveTracks(tracks);
            }
        }
    }
}
