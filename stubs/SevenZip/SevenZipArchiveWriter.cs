/*
 * Part of the SevenZipSharp stand-in: writes a 7z archive, which no served package writes. All
 * non-empty files go, one after another, through the LZMA encoder of the served SharpCompress into
 * one solid folder; the header (7z format, version 0.4) lists the sizes, CRCs and names. Empty
 * files are stored as empty streams. Any 7z reader, SharpCompress included, reads it.
 */
using SharpCompress.Compressors.LZMA;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace SevenZip
{
    internal static class SevenZipArchiveWriter
    {
        private const int SignatureHeaderSize = 32;

        /// <param name="files">entry name and path of each file</param>
        /// <param name="progress">called with the bytes of each file packed</param>
        public static void Write(Stream output, IList<KeyValuePair<string, string>> files, int dictionarySize, Action<long> progress)
        {
            output.Write(new byte[SignatureHeaderSize], 0, SignatureHeaderSize);
            var sizes = new List<long>();
            var crcs = new List<uint>();
            var empty = new bool[files.Count];
            byte[] properties = null;
            long packStart = output.Position;
            var data = files.Select(f => new FileInfo(f.Value)).ToList();
            if (data.Any(f => f.Length > 0))
            {
                var encoder = new LzmaStream(new LzmaEncoderProperties(false, dictionarySize), false, output);
                var buffer = new byte[81920];
                for (int i = 0; i < files.Count; i++)
                {
                    empty[i] = data[i].Length == 0;
                    if (empty[i])
                    {
                        continue;
                    }
                    uint crc = 0xFFFFFFFF;
                    long size = 0;
                    using (var source = File.OpenRead(files[i].Value))
                    {
                        int read;
                        while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            crc = Crc32(crc, buffer, read);
                            encoder.Write(buffer, 0, read);
                            size += read;
                        }
                    }
                    sizes.Add(size);
                    crcs.Add(~crc);
                    progress(size);
                }
                properties = encoder.Properties;
                encoder.Dispose();
            }
            else
            {
                for (int i = 0; i < files.Count; i++)
                {
                    empty[i] = true;
                }
            }
            long packSize = output.Position - packStart;

            var header = new MemoryStream();
            header.WriteByte(0x01);                                 // Header
            if (sizes.Count > 0)
            {
                header.WriteByte(0x04);                             // MainStreamsInfo
                header.WriteByte(0x06);                             // PackInfo
                WriteNumber(header, 0);
                WriteNumber(header, 1);
                header.WriteByte(0x09);                             // Size
                WriteNumber(header, (ulong)packSize);
                header.WriteByte(0x00);
                header.WriteByte(0x07);                             // UnPackInfo
                header.WriteByte(0x0B);                             // Folder
                WriteNumber(header, 1);
                header.WriteByte(0x00);                             // not external
                WriteNumber(header, 1);                             // one coder:
                header.WriteByte(0x23);                             // id of 3 bytes, with properties
                header.Write(new byte[] { 0x03, 0x01, 0x01 }, 0, 3); // LZMA
                WriteNumber(header, (ulong)properties.Length);
                header.Write(properties, 0, properties.Length);
                header.WriteByte(0x0C);                             // CodersUnPackSize
                WriteNumber(header, (ulong)sizes.Sum());
                header.WriteByte(0x00);
                header.WriteByte(0x08);                             // SubStreamsInfo
                header.WriteByte(0x0D);                             // NumUnPackStream
                WriteNumber(header, (ulong)sizes.Count);
                header.WriteByte(0x09);                             // Size, of all streams but the last
                foreach (var size in sizes.Take(sizes.Count - 1))
                {
                    WriteNumber(header, (ulong)size);
                }
                header.WriteByte(0x0A);                             // CRC
                header.WriteByte(0x01);                             // all defined
                foreach (var crc in crcs)
                {
                    header.Write(BitConverter.GetBytes(crc), 0, 4);
                }
                header.WriteByte(0x00);
                header.WriteByte(0x00);
            }
            header.WriteByte(0x05);                                 // FilesInfo
            WriteNumber(header, (ulong)files.Count);
            if (empty.Any(e => e))
            {
                var emptyStream = Bits(empty);
                header.WriteByte(0x0E);                             // EmptyStream
                WriteNumber(header, (ulong)emptyStream.Length);
                header.Write(emptyStream, 0, emptyStream.Length);
                var emptyFile = Bits(empty.Where(e => e).ToArray()); // every empty stream is a file
                header.WriteByte(0x0F);                             // EmptyFile
                WriteNumber(header, (ulong)emptyFile.Length);
                header.Write(emptyFile, 0, emptyFile.Length);
            }
            var names = new MemoryStream();
            names.WriteByte(0x00);                                  // not external
            foreach (var file in files)
            {
                var name = Encoding.Unicode.GetBytes(file.Key + "\0");
                names.Write(name, 0, name.Length);
            }
            header.WriteByte(0x11);                                 // Name
            WriteNumber(header, (ulong)names.Length);
            names.WriteTo(header);
            header.WriteByte(0x00);
            header.WriteByte(0x00);
            var headerBytes = header.ToArray();
            output.Write(headerBytes, 0, headerBytes.Length);

            var startHeader = new byte[20];
            BitConverter.GetBytes(packSize).CopyTo(startHeader, 0);  // header offset after the signature header
            BitConverter.GetBytes((long)headerBytes.Length).CopyTo(startHeader, 8);
            BitConverter.GetBytes(~Crc32(0xFFFFFFFF, headerBytes, headerBytes.Length)).CopyTo(startHeader, 16);
            output.Position = 0;
            output.Write(new byte[] { (byte)'7', (byte)'z', 0xBC, 0xAF, 0x27, 0x1C, 0, 4 }, 0, 8);
            output.Write(BitConverter.GetBytes(~Crc32(0xFFFFFFFF, startHeader, 20)), 0, 4);
            output.Write(startHeader, 0, 20);
            output.Position = output.Length;
        }

        /// <summary>7z number: the leading one bits of the first byte count the bytes that follow.</summary>
        private static void WriteNumber(Stream stream, ulong value)
        {
            int extra = 0;
            byte first = 0, mask = 0x80;
            for (; extra < 8; extra++)
            {
                if (value < 1UL << (7 * (extra + 1)))
                {
                    first |= (byte)(value >> (8 * extra));
                    break;
                }
                first |= mask;
                mask >>= 1;
            }
            stream.WriteByte(first);
            for (int i = 0; i < extra; i++)
            {
                stream.WriteByte((byte)(value >> (8 * i)));
            }
        }

        private static byte[] Bits(bool[] values)
        {
            var bytes = new byte[(values.Length + 7) / 8];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i])
                {
                    bytes[i / 8] |= (byte)(0x80 >> (i % 8));
                }
            }
            return bytes;
        }

        private static uint[] _crcTable;

        private static uint Crc32(uint crc, byte[] buffer, int count)
        {
            if (_crcTable == null)
            {
                var table = new uint[256];
                for (uint n = 0; n < 256; n++)
                {
                    uint c = n;
                    for (int k = 0; k < 8; k++)
                    {
                        c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                    }
                    table[n] = c;
                }
                _crcTable = table;
            }
            for (int i = 0; i < count; i++)
            {
                crc = _crcTable[(crc ^ buffer[i]) & 0xFF] ^ (crc >> 8);
            }
            return crc;
        }
    }
}
