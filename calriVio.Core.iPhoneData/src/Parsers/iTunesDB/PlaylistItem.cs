/*
 * An entry of a playlist ("mhip"): it points at a track by its id, or, in the podcast list, stands
 * for a podcast group whose episodes point back at the group id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class PlaylistItem : BaseDatabaseElement
    {
        const int HeaderLength = 0x4C;

        ListContainerHeader _header = new ListContainerHeader("mhip", HeaderLength);
        List<DataObject> _dataObjects = new List<DataObject>();

        public PlaylistItem()
        {
        }

        public PlaylistItem(Track track)
        {
            Track = track;
            TrackId = track.Id;
        }

        public bool IsPodcastGroup { get; set; }
        public uint GroupId { get; set; }
        public uint TrackId { get; set; }
        public uint PodcastGroupParentId { get; set; }
        public long GroupDBId { get; set; }
        public Track Track { get; private set; }

        /// <summary>Finds the track the entry points at among the device's tracks.</summary>
        public void ResolveTrack(IPod iPod)
        {
            ResolveTrack(iPod.ITunesDB?.TracksList);
        }

        internal void ResolveTrack(TrackList tracks)
        {
            Track = tracks?.FindById(TrackId);
        }

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            long start = reader.BaseStream.Position;
            _header = ListContainerHeader.Read(reader, "mhip");
            DataObject.ReadAll(reader, _header.GetInt32(0x0C), _dataObjects);
            DataObject.SkipTo(reader, start + _header.SectionSize);
            IsPodcastGroup = (_header.GetInt32(0x10) & 0x100) != 0;
            GroupId = (uint)_header.GetInt32(0x14);
            TrackId = (uint)_header.GetInt32(0x18);
            PodcastGroupParentId = (uint)_header.GetInt32(0x20);
            GroupDBId = _header.GetInt64(0x24);
        }

        internal override void Write(BinaryWriter writer)
        {
            _header.SetInt32(0x0C, _dataObjects.Count);
            _header.SetInt32(0x10, IsPodcastGroup ? 0x100 : 0);
            _header.SetInt32(0x14, (int)GroupId);
            _header.SetInt32(0x18, (int)TrackId);
            _header.SetInt32(0x20, (int)PodcastGroupParentId);
            _header.SetInt64(0x24, GroupDBId);
            _header.SectionSize = GetSectionSize();
            _header.Write(writer);
            foreach (DataObject mhod in _dataObjects)
            {
                mhod.Write(writer);
            }
        }

        internal override int GetSectionSize()
        {
            return _header.HeaderSize + _dataObjects.Sum(d => d.Size);
        }
    }
}
