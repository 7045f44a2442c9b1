/*
 * A playlist list of the media database ("mhlp"): a header with the playlist count, then the
 * playlists. Changes mark the database as changed, so that it is saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneData.Databinding;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class PlaylistList : BaseDatabaseElement, IEnumerable<Playlist>
    {
        const int HeaderLength = 0x5C;

        ListContainerHeader _header = new ListContainerHeader("mhlp", HeaderLength);
        DataBoundList<Playlist> _playlists = new DataBoundList<Playlist>();

        internal MusicDatabase Database { get; set; }

        public int Count => _playlists.Count;

        public Playlist GetPlaylistByName(string name)
        {
            return _playlists.FirstOrDefault(p => !p.IsMaster && p.Name == name);
        }

        public Playlist GetPlaylistById(long id)
        {
            return _playlists.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>Adds an empty playlist with the given persistent id and name.</summary>
        public Playlist Add(long id, string name)
        {
            Playlist playlist = new Playlist(_iPod) { Id = id, Name = name };
            _playlists.Add(playlist);
            if (Database != null)
                Database.IsDirty = true;
            return playlist;
        }

        /// <summary>Adds an empty playlist under a new persistent id.</summary>
        public Playlist Add(string name)
        {
            long id;
            do
            {
                id = BitConverter.ToInt64(Guid.NewGuid().ToByteArray(), 0);
            } while (id == 0 || GetPlaylistById(id) != null);
            return Add(id, name);
        }

        /// <summary>
        /// Removes the playlist; with removeTracks its tracks leave the track list too. The master
        /// playlist stays.
        /// </summary>
        public void Remove(Playlist playlist, bool removeTracks)
        {
            if (playlist == null || playlist.IsMaster || !_playlists.Remove(playlist))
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

        internal void Add(Playlist playlist)
        {
            _playlists.Add(playlist);
        }

        internal void ResolveTracks(IPod iPod, TrackList tracks)
        {
            foreach (Playlist playlist in _playlists)
            {
                playlist.ResolveTracks(tracks);
            }
        }

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            _header = ListContainerHeader.Read(reader, "mhlp");
            int count = _header.SectionSize;
            _playlists.Clear();
            for (int i = 0; i < count; i++)
            {
                Playlist playlist = new Playlist();
                playlist.Read(iPod, reader);
                _playlists.Add(playlist);
            }
        }

        internal override void Write(BinaryWriter writer)
        {
            _header.SectionSize = _playlists.Count;
            _header.Write(writer);
            foreach (Playlist playlist in _playlists)
            {
                playlist.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            return _header.HeaderSize + _playlists.Sum(p => p.GetSectionSize());
        }

        public IEnumerator<Playlist> GetEnumerator()
        {
            return _playlists.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
