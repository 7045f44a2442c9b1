/*
 * A playlist of the media database ("mhyp"): its name and its entries. The master playlist lists
 * every track; the podcast and audiobook lists are marked in the header.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class Playlist : BaseDatabaseElement
    {
        const int HeaderLength = 0x6C;

        ListContainerHeader _header = new ListContainerHeader("mhyp", HeaderLength);
        List<DataObject> _dataObjects = new List<DataObject>();
        List<PlaylistItem> _items = new List<PlaylistItem>();

        public Playlist(IPod iPod)
        {
            _iPod = iPod;
        }

        internal Playlist()
        {
        }

        public long Id { get; set; }
        public string Name { get; set; } = "";
        public bool IsMaster { get; set; }
        public bool IsPodcastPlaylist { get; set; }
        public bool IsAudiobookPlaylist { get; set; }

        public IEnumerable<PlaylistItem> Items()
        {
            return _items;
        }

        /// <summary>The tracks of the entries that point at a known track, in list order.</summary>
        public IEnumerable<Track> Tracks => _items.Where(i => i.Track != null).Select(i => i.Track);

        public int TrackCount => Tracks.Count();

        public void AddTrack(Track track)
        {
            if (track != null)
            {
                _items.Add(new PlaylistItem(track));
            }
        }

        public void RemoveAllItems()
        {
            _items.Clear();
        }

        internal void ResolveTracks(TrackList tracks)
        {
            foreach (PlaylistItem item in _items)
            {
                item.ResolveTrack(tracks);
            }
        }

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            long start = reader.BaseStream.Position;
            _header = ListContainerHeader.Read(reader, "mhyp");
            DataObject.ReadAll(reader, _header.GetInt32(0x0C), _dataObjects);
            int itemCount = _header.GetInt32(0x10);
            _items.Clear();
            for (int i = 0; i < itemCount; i++)
            {
                PlaylistItem item = new PlaylistItem();
                item.Read(iPod, reader);
                _items.Add(item);
            }
            DataObject.SkipTo(reader, start + _header.SectionSize);
            IsMaster = _header.GetByte(0x14) == 1;
            Id = _header.GetInt64(0x1C);
            IsPodcastPlaylist = _header.GetByte(0x2A) == 1;
            IsAudiobookPlaylist = _header.GetByte(0x2B) == 1;
            Name = _dataObjects.FirstOrDefault(d => d.Type == DataObject.Title)?.GetString() ?? "";
        }

        internal override void Write(BinaryWriter writer)
        {
            DataObject name = _dataObjects.FirstOrDefault(d => d.Type == DataObject.Title);
            if (name == null)
                _dataObjects.Insert(0, new DataObject(DataObject.Title, Name));
            else
                name.SetString(Name);
            _header.SetInt32(0x0C, _dataObjects.Count);
            _header.SetInt32(0x10, _items.Count);
            _header.SetByte(0x14, (byte)(IsMaster ? 1 : 0));
            _header.SetInt64(0x1C, Id);
            _header.SetByte(0x2A, (byte)(IsPodcastPlaylist ? 1 : 0));
            _header.SetByte(0x2B, (byte)(IsAudiobookPlaylist ? 1 : 0));
            _header.SectionSize = GetSectionSize();
            _header.Write(writer);
            foreach (DataObject mhod in _dataObjects)
            {
                mhod.Write(writer);
            }
            foreach (PlaylistItem item in _items)
            {
                item.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            int size = _header.HeaderSize + _dataObjects.Sum(d => d.Size) + _items.Sum(i => i.GetSectionSize());
            if (!_dataObjects.Any(d => d.Type == DataObject.Title))
                size += new DataObject(DataObject.Title, Name).Size;
            return size;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
