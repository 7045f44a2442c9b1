/*
 * Chunk header of the media database: a four-letter identifier, the header length and, for
 * containers, the length of the whole chunk (lists keep their item count there). The header bytes
 * beyond the known fields are kept and written back unchanged.
 */
using System;
using System.IO;
using System.Text;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    class ListContainerHeader
    {
        byte[] _raw;

        public ListContainerHeader(string identifier, int headerSize)
        {
            _raw = new byte[headerSize];
            Encoding.ASCII.GetBytes(identifier).CopyTo(_raw, 0);
            HeaderSize = headerSize;
        }

        ListContainerHeader()
        {
        }

        public string Identifier => Encoding.ASCII.GetString(_raw, 0, 4);

        public int HeaderSize
        {
            get { return BitConverter.ToInt32(_raw, 4); }
            set { Array.Copy(BitConverter.GetBytes(value), 0, _raw, 4, 4); }
        }

        /// <summary>Length of the whole chunk, or the item count of a list header.</summary>
        public int SectionSize
        {
            get { return GetInt32(8); }
            set { SetInt32(8, value); }
        }

        public int GetInt32(int offset)
        {
            return offset + 4 <= _raw.Length ? BitConverter.ToInt32(_raw, offset) : 0;
        }

        public void SetInt32(int offset, int value)
        {
            if (offset + 4 <= _raw.Length)
                Array.Copy(BitConverter.GetBytes(value), 0, _raw, offset, 4);
        }

        public long GetInt64(int offset)
        {
            return offset + 8 <= _raw.Length ? BitConverter.ToInt64(_raw, offset) : 0;
        }

        public void SetInt64(int offset, long value)
        {
            if (offset + 8 <= _raw.Length)
                Array.Copy(BitConverter.GetBytes(value), 0, _raw, offset, 8);
        }

        public byte GetByte(int offset)
        {
            return offset < _raw.Length ? _raw[offset] : (byte)0;
        }

        public void SetByte(int offset, byte value)
        {
            if (offset < _raw.Length)
                _raw[offset] = value;
        }

        /// <summary>
        /// Reads a header; the identifier must match, otherwise the database is damaged.
        /// </summary>
        public static ListContainerHeader Read(BinaryReader reader, string identifier)
        {
            byte[] start = reader.ReadBytes(8);
            string id = start.Length == 8 ? Encoding.ASCII.GetString(start, 0, 4) : "";
            if (id != identifier)
                throw new InvalidDataException(string.Format("Expected {0} at {1}, found \"{2}\".", identifier, reader.BaseStream.Position - start.Length, id));
            int size = BitConverter.ToInt32(start, 4);
            if (size < 12)
                throw new InvalidDataException(identifier + " header too short.");
            ListContainerHeader header = new ListContainerHeader();
            header._raw = new byte[size];
            start.CopyTo(header._raw, 0);
            byte[] rest = reader.ReadBytes(size - 8);
            if (rest.Length != size - 8)
                throw new EndOfStreamException(identifier + " header cut short.");
            rest.CopyTo(header._raw, 8);
            return header;
        }

        public static string PeekIdentifier(BinaryReader reader)
        {
            if (reader.BaseStream.Position + 4 > reader.BaseStream.Length)
                return "";
            byte[] id = reader.ReadBytes(4);
            reader.BaseStream.Seek(-4, SeekOrigin.Current);
            return Encoding.ASCII.GetString(id);
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(_raw);
        }
    }
}
