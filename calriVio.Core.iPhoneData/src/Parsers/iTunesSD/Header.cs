/*
 * The play list file of the first shuffle players (iTunesSD): a header with the number of tracks,
 * then one fixed-size entry per track with its start and stop time, volume, file kind and path.
 * All numbers are three-byte big-endian values.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData.Parsers.iTunesSD
{
    class Header
    {
        const int HeaderSize = 0x12, EntrySize = 0x22E, NameSize = 522;

        private readonly IPod _iPod;

        public Header(IPod iPod)
        {
            _iPod = iPod;
        }

        public void Write(BinaryWriter writer)
        {
            Track[] tracks = _iPod.Tracks?.Where(t => t.MediaType != MediaType.Audiobook && t.MediaType != MediaType.Podcast).ToArray() ?? new Track[0];
            Write3(writer, tracks.Length);
            Write3(writer, 0x010600);
            Write3(writer, HeaderSize);
            writer.Write(new byte[9]);
            foreach (Track track in tracks)
            {
                Write3(writer, EntrySize);
                Write3(writer, 0x5AA501);
                Write3(writer, (int)track.StartTime);
                Write3(writer, 0);
                Write3(writer, 0);
                Write3(writer, (int)track.StopTime);
                Write3(writer, 0);
                Write3(writer, 0);
                Write3(writer, 100 + Math.Max(-100, Math.Min(100, track.VolumeAdjustment)));
                Write3(writer, FileKind(track.FileType));
                Write3(writer, 0x200);
                byte[] name = new byte[NameSize];
                byte[] path = Encoding.Unicode.GetBytes("/" + (track.FilePath ?? "").TrimStart('/', '\\').Replace('\\', '/'));
                Array.Copy(path, name, Math.Min(path.Length, NameSize - 2));
                writer.Write(name);
                writer.Write((byte)1);
                writer.Write((byte)(track.RememberPlaybackPosition != 0 ? 1 : 0));
                writer.Write((byte)0);
            }
        }

        /// <summary>1 MP3, 2 AAC, 4 WAV.</summary>
        static int FileKind(string fileType)
        {
            string type = (fileType ?? "").ToUpper();
            if (type.Contains("WAV"))
                return 4;
            if (type.Contains("AAC") || type.Contains("MP4") || type.Contains("M4A"))
                return 2;
            return 1;
        }

        static void Write3(BinaryWriter writer, int value)
        {
            writer.Write((byte)((value >> 16) & 0xFF));
            writer.Write((byte)((value >> 8) & 0xFF));
            writer.Write((byte)(value & 0xFF));
        }
    }
}
