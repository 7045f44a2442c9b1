/*
 * The track list of the media database ("mhlt"): a header with the track count, then the tracks.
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
    public class TrackList : BaseDatabaseElement, IEnumerable<Track>
    {
        const int HeaderLength = 0x5C;

        ListContainerHeader _header = new ListContainerHeader("mhlt", HeaderLength);
        DataBoundList<Track> _tracks = new DataBoundList<Track>();

        public DataBoundList<Track> BindingList => _tracks;

        public int Count => _tracks.Count;

        public Track FindByDBId(long dbId)
        {
            return _tracks.FirstOrDefault(t => t.DBId == dbId);
        }

        internal Track FindById(uint id)
        {
            return _tracks.FirstOrDefault(t => t.Id == id);
        }

        /// <summary>Position of the track in the list, or -1.</summary>
        public int GetTrackIndex(Track track)
        {
            return _tracks.IndexOf(track);
        }

        internal void Add(Track track)
        {
            _tracks.Add(track);
        }

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            _header = ListContainerHeader.Read(reader, "mhlt");
            int count = _header.SectionSize;
            _tracks.Clear();
            for (int i = 0; i < count; i++)
            {
                Track track = new Track();
                track.Read(iPod, reader);
                _tracks.Add(track);
            }
        }

        internal override void Write(BinaryWriter writer)
        {
            _header.SectionSize = _tracks.Count;
            _header.Write(writer);
            foreach (Track track in _tracks)
            {
                track.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            return _header.HeaderSize + _tracks.Sum(t => t.GetSectionSize());
        }

        public IEnumerator<Track> GetEnumerator()
        {
            return _tracks.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
