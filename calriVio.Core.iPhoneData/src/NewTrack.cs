/*
 * A media file prepared for the device: its tags, its kind and the path it is copied from.
 */
using System;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;

namespace calriVio.Core.iPhoneData
{
    [Serializable]
    public class NewTrack
    {
        public Guid Id { get; set; } = Guid.NewGuid();
        public string FilePath { get; set; } = "";
        public string FileName { get; set; } = "";
        public string Extension { get; set; } = "";
        public string Title { get; set; } = "";
        public string Album { get; set; } = "";
        public string Artist { get; set; } = "";
        public string AlbumArtist { get; set; } = "";
        public string Genre { get; set; } = "";
        public string Composer { get; set; } = "";
        public string Comments { get; set; } = "";
        public uint Year { get; set; }
        public uint TrackNumber { get; set; }
        public uint AlbumTrackCount { get; set; }
        public uint DiscNumber { get; set; }
        public uint TotalDiscCount { get; set; }
        public uint Bitrate { get; set; }
        public int SampleRate { get; set; }
        /// <summary>Play length in milliseconds.</summary>
        public uint Length { get; set; }
        public long PlayCount { get; set; }
        public long Rating { get; set; }
        /// <summary>Seconds from 1970 of the last play.</summary>
        public uint LastPlayedInt { get; set; }
        public bool? IsVideo { get; set; }
        public MediaType DBMediaType { get; set; } = MediaType.Music;
        public string ArtworkFile { get; set; } = "";
        public byte[] AlbumArtData { get; set; }
        public long fileSize { get; set; }
        public DateTime CreateTime { get; set; }
        public bool IsConvertTrack { get; set; }
        public bool IsLocalPath { get; set; } = true;
        public bool IsToDevice { get; set; } = true;
        public int AlbumKey { get; set; }
        /// <summary>A book's identity: its publisher id, the MD5 of its file (PDF) or OPF (EPUB), and the store account.</summary>
        public string PublisherUniqueID { get; set; } = "";
        public string PackageHash { get; set; } = "";
        public string AppID { get; set; } = "";
        /// <summary>The object the file was prepared from.</summary>
        public object RiginalData { get; set; }
    }
}
