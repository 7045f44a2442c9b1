/*
 * A data object ("mhod") of a track, playlist or playlist item. String kinds hold UTF-16 text after
 * a 16-byte string header; other kinds are kept as raw bytes and written back unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    class DataObject
    {
        public const int Title = 1, Location = 2, Album = 3, Artist = 4, Genre = 5, FileType = 6,
            Comment = 8, Composer = 12, AlbumArtist = 22, PlaylistPosition = 100;

        const int HeaderSize = 0x18;

        byte[] _body;

        public DataObject(int type, string value)
        {
            Type = type;
            SetString(value);
        }

        DataObject()
        {
        }

        public int Type { get; private set; }

        public bool IsString => Type < 50 && Type != 17 && Type != 32;

        public string GetString()
        {
            if (!IsString || _body.Length < 16)
                return null;
            int length = Math.Min(BitConverter.ToInt32(_body, 4), _body.Length - 16);
            return Encoding.Unicode.GetString(_body, 16, Math.Max(length, 0));
        }

        public void SetString(string value)
        {
            byte[] text = Encoding.Unicode.GetBytes(value ?? "");
            _body = new byte[16 + text.Length];
            Array.Copy(BitConverter.GetBytes(1), 0, _body, 0, 4);
            Array.Copy(BitConverter.GetBytes(text.Length), 0, _body, 4, 4);
            Array.Copy(BitConverter.GetBytes(1), 0, _body, 8, 4);
            text.CopyTo(_body, 16);
        }

        public int Size => HeaderSize + _body.Length;

        public static DataObject Read(BinaryReader reader)
        {
            ListContainerHeader header = ListContainerHeader.Read(reader, "mhod");
            DataObject mhod = new DataObject();
            mhod.Type = header.GetInt32(12);
            int bodySize = header.SectionSize - header.HeaderSize;
            if (bodySize < 0)
                throw new InvalidDataException("mhod length out of range.");
            mhod._body = reader.ReadBytes(bodySize);
            if (mhod._body.Length != bodySize)
                throw new EndOfStreamException("mhod cut short.");
            return mhod;
        }

        /// <summary>
        /// Reads the count data objects that follow a record's header into objects (emptied first).
        /// </summary>
        public static void ReadAll(BinaryReader reader, int count, List<DataObject> objects)
        {
            objects.Clear();
            for (int i = 0; i < count; i++)
            {
                objects.Add(Read(reader));
            }
        }

        /// <summary>A record may be longer than what was read of it: reading goes on at its stated end.</summary>
        public static void SkipTo(BinaryReader reader, long end)
        {
            if (end > reader.BaseStream.Position && end <= reader.BaseStream.Length)
                reader.BaseStream.Position = end;
        }

        public void Write(BinaryWriter writer)
        {
            ListContainerHeader header = new ListContainerHeader("mhod", HeaderSize);
            header.SectionSize = Size;
            header.SetInt32(12, Type);
            header.Write(writer);
            writer.Write(_body);
        }
    }
}
