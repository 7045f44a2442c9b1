/*
 * The root record of the media database ("mhbd") and its data sets ("mhsd"): set 1 holds the track
 * list, set 2 the playlists and set 3 the playlists with podcast groups. Sets of other kinds are
 * kept as bytes and written back unchanged. In the compressed form (iTunesCDB) everything after
 * the root header is deflated (zlib).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zlib;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    class DatabaseRoot
    {
        const int HeaderLength = 0xBC, SetHeaderLength = 0x60;

        ListContainerHeader _header;
        readonly List<DataSet> _sets = new List<DataSet>();

        [Serializable]
        class DataSet
        {
            public ListContainerHeader Header;
            public BaseDatabaseElement Content;
            public byte[] Raw;
        }

        public DatabaseRoot()
        {
            _header = new ListContainerHeader("mhbd", HeaderLength);
            _header.SetInt32(0x0C, 1);
            VersionNumber = 0x75;
            AddSet(1, new TrackList());
            AddSet(2, new PlaylistList());
            AddSet(3, new PlaylistList());
        }

        public int VersionNumber
        {
            get { return _header.GetInt32(0x10); }
            set { _header.SetInt32(0x10, value); }
        }

        /// <summary>Number of data sets the header announces.</summary>
        public int DeclaredSetCount => _header.GetInt32(0x14);

        public int SetCount => _sets.Count;

        public TrackList Tracks => _sets.FirstOrDefault(s => s.Content is TrackList)?.Content as TrackList;

        public PlaylistList GetPlaylistList()
        {
            return (_sets.FirstOrDefault(s => s.Header.GetInt32(0x0C) == 2) ?? _sets.FirstOrDefault(s => s.Content is PlaylistList))?.Content as PlaylistList;
        }

        /// <summary>The second playlist list, which carries the podcast groups; null if absent.</summary>
        public PlaylistList GetPlaylistListV2()
        {
            return _sets.FirstOrDefault(s => s.Header.GetInt32(0x0C) == 3)?.Content as PlaylistList;
        }

        void AddSet(int type, BaseDatabaseElement content)
        {
            ListContainerHeader header = new ListContainerHeader("mhsd", SetHeaderLength);
            header.SetInt32(0x0C, type);
            _sets.Add(new DataSet { Header = header, Content = content });
        }

        public void Read(IPod iPod, byte[] data)
        {
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                _header = ListContainerHeader.Read(reader, "mhbd");
                byte[] body = reader.ReadBytes(data.Length - _header.HeaderSize);
                if (body.Length >= 4 && System.Text.Encoding.ASCII.GetString(body, 0, 4) != "mhsd")
                {
                    Compressed = true;
                    body = ZlibStream.UncompressBuffer(body);
                }
                ReadSets(iPod, new BinaryReader(new MemoryStream(body)));
            }
        }

        void ReadSets(IPod iPod, BinaryReader reader)
        {
            _sets.Clear();
            while (ListContainerHeader.PeekIdentifier(reader) == "mhsd")
            {
                long start = reader.BaseStream.Position;
                ListContainerHeader header = ListContainerHeader.Read(reader, "mhsd");
                DataSet set = new DataSet { Header = header };
                int type = header.GetInt32(0x0C);
                if (type == 1)
                    set.Content = new TrackList();
                else if (type == 2 || type == 3)
                    set.Content = new PlaylistList();
                if (set.Content != null)
                    set.Content.Read(iPod, reader);
                long end = start + header.SectionSize;
                if (set.Content == null)
                {
                    int rawSize = header.SectionSize - header.HeaderSize;
                    if (rawSize < 0 || end > reader.BaseStream.Length)
                        throw new InvalidDataException("mhsd length out of range.");
                    set.Raw = reader.ReadBytes(rawSize);
                }
                else if (end > reader.BaseStream.Position && end <= reader.BaseStream.Length)
                {
                    reader.BaseStream.Position = end;
                }
                _sets.Add(set);
            }
        }

        /// <summary>True when the data sets were read from the deflated form.</summary>
        public bool Compressed { get; set; }

        public byte[] ToBytes()
        {
            MemoryStream bodyStream = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(bodyStream);
            foreach (DataSet set in _sets)
            {
                int contentSize = set.Content != null ? set.Content.GetSectionSize() : set.Raw.Length;
                set.Header.SectionSize = set.Header.HeaderSize + contentSize;
                set.Header.Write(writer);
                if (set.Content != null)
                    set.Content.Write(writer);
                else
                    writer.Write(set.Raw);
            }
            writer.Flush();
            byte[] body = bodyStream.ToArray();
            _header.SetInt32(0x14, _sets.Count);
            _header.SectionSize = _header.HeaderSize + body.Length;
            if (Compressed)
                body = ZlibStream.CompressBuffer(body);
            MemoryStream result = new MemoryStream();
            BinaryWriter resultWriter = new BinaryWriter(result);
            _header.Write(resultWriter);
            resultWriter.Write(body);
            resultWriter.Flush();
            return result.ToArray();
        }
    }
}
