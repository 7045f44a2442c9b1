using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Tests.iTunesLibrary
{
    /// <summary>
    /// Writes a small library file ("iTunes Library.itl" layout): tracks (htim + hohm strings) and
    /// playlists (hpim + title + hptm items) in a zlib-compressed body whose first bytes are
    /// AES-128-ECB encrypted, behind an "hdfm" header, big-endian.
    /// </summary>
    internal class ItlFile
    {
        private readonly MemoryStream body = new MemoryStream();

        public ItlFile()
        {
            // A library body starts with an hdsm section header before the track list.
            Add(Block("hdsm", 96));
            Add(Block("htlm", 92));
        }

        public ItlFile Track(int id, string name, string artist, string location)
        {
            byte[] htim = Block("htim", 156);
            Put(htim, 16, id);
            Put(htim, 36, 4096);
            Add(htim);
            Text(2, name);
            Text(4, artist);
            if (location != null)
            {
                Text(13, location);
            }
            return this;
        }

        public ItlFile Playlist(string title, bool master, byte kind, params int[] items)
        {
            if (master)
            {
                Add(Block("hplm", 92));
            }
            byte[] hpim = Block("hpim", 600);
            hpim[22] = (byte)(master ? 1 : 0);
            hpim[569] = kind;
            Add(hpim);
            Text(100, title);
            foreach (int item in items)
            {
                byte[] hptm = Block("hptm", 76);
                Put(hptm, 24, item);
                Add(hptm);
            }
            return this;
        }

        public void Save(string path)
        {
            byte[] plain = body.ToArray();
            var zlib = new MemoryStream();
            zlib.Write(new byte[] { 0x78, 0x9C }, 0, 2);
            using (var deflate = new DeflateStream(zlib, CompressionMode.Compress, true))
            {
                deflate.Write(plain, 0, plain.Length);
            }
            uint a = 1, b = 0;
            foreach (byte d in plain) { a = (a + d) % 65521; b = (b + a) % 65521; }
            zlib.Write(BigEndian((int)(b << 16 | a)), 0, 4);
            byte[] data = zlib.ToArray();

            // Only the first 64 bytes are encrypted, as the header's crypt size (offset 92) says.
            using (var aes = Aes.Create())
            {
                aes.Mode = CipherMode.ECB;
                aes.Padding = PaddingMode.None;
                aes.CreateEncryptor(Encoding.ASCII.GetBytes("BHUILuilfghuila3"), null).TransformBlock(data, 0, 64, data, 0);
            }

            byte[] header = new byte[144];
            Encoding.ASCII.GetBytes("hdfm").CopyTo(header, 0);
            Put(header, 4, header.Length);
            Put(header, 8, header.Length + data.Length);
            header[16] = 6;
            Encoding.ASCII.GetBytes("12.9.2").CopyTo(header, 17);
            Put(header, 92, 64);
            File.WriteAllBytes(path, header.Concat(data).ToArray());
        }

        private byte[] Block(string tag, int length)
        {
            byte[] block = new byte[length];
            Encoding.ASCII.GetBytes(tag).CopyTo(block, 0);
            Put(block, 4, length);
            return block;
        }

        private void Add(byte[] block)
        {
            body.Write(block, 0, block.Length);
        }

        /// <summary>
        /// A string hohm: 24-byte header (tag, header size, record size, type), encoding 1
        /// (UTF-16, big-endian here), byte count, 8 zero bytes, the text.
        /// </summary>
        private void Text(int type, string value)
        {
            byte[] text = Encoding.BigEndianUnicode.GetBytes(value);
            byte[] hohm = new byte[40 + text.Length];
            Encoding.ASCII.GetBytes("hohm").CopyTo(hohm, 0);
            Put(hohm, 4, 24);
            Put(hohm, 8, hohm.Length);
            Put(hohm, 12, type);
            Put(hohm, 24, 1);
            Put(hohm, 28, text.Length);
            text.CopyTo(hohm, 40);
            Add(hohm);
        }

        private static void Put(byte[] block, int offset, int value)
        {
            BigEndian(value).CopyTo(block, offset);
        }

        private static byte[] BigEndian(int value)
        {
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            return bytes;
        }
    }
}
