/*
 * One media item of the device: a track record ("mhit") of the media database with its text data
 * objects, or an item built from another source (a book list, purchases, ringtones). The record's
 * header is kept as read and the known fields are taken from and written to their offsets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneData.DataTypes;
using calriVio.Core.iPhoneData.Entity;
using calriVio.Core.iPhoneData.Util;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    [Serializable]
    public class Track : BaseDatabaseElement
    {
        const int HeaderLength = 0x184;

        ListContainerHeader _header;
        List<DataObject> _dataObjects = new List<DataObject>();

        internal IPodTrackSize _fileSize = new IPodTrackSize(0);
        internal IPodTrackLength _trackLength = new IPodTrackLength(0);

        public Track()
        {
            _header = new ListContainerHeader("mhit", HeaderLength);
            FilePath = "";
        }

        #region record fields

        /// <summary>Id of the track inside the database, which playlist items point at.</summary>
        public uint Id { get; set; }
        public long DBId { get; set; }
        public string FileType { get; set; } = "";
        public IPodRating Rating { get; set; } = new IPodRating(0);
        public IPodDateTime DateLastModified { get; set; } = new IPodDateTime(0);
        public IPodTrackSize FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value ?? new IPodTrackSize(0); }
        }
        public IPodTrackLength Length
        {
            get { return _trackLength; }
            set { _trackLength = value ?? new IPodTrackLength(0); }
        }
        public uint TrackNumber { get; set; }
        public uint AlbumTrackCount { get; set; }
        public uint Year { get; set; }
        public uint Bitrate { get; set; }
        public uint SampleRate { get; set; }
        public int VolumeAdjustment { get; set; }
        public uint StartTime { get; set; }
        public uint StopTime { get; set; }
        public uint PlayCount { get; set; }
        public IPodDateTime DateLastPlayed { get; set; } = new IPodDateTime(0);
        public uint DiscNumber { get; set; }
        public uint TotalDiscCount { get; set; }
        public IPodDateTime DateAdded { get; set; } = new IPodDateTime(0);
        public uint BookmarkTime { get; set; }
        public byte RememberPlaybackPosition { get; set; }
        public MediaType MediaType { get; set; } = MediaType.Music;

        public string Title { get; set; } = "";
        public string Album { get; set; } = "";
        public string Artist { get; set; } = "";
        public string AlbumArtist { get; set; } = "";
        public string Genre { get; set; } = "";
        public string Composer { get; set; } = "";
        public string Comment { get; set; } = "";

        /// <summary>
        /// Path of the file on the device, "/iTunes_Control/Music/F00/ABCD.mp3"; the database keeps
        /// it as ":iTunes_Control:Music:F00:ABCD.mp3".
        /// </summary>
        public string FilePath { get; set; }

        #endregion

        #region values from other sources

        public string PersistentID { get; set; } = "";
        public string GUID { get; set; } = "";
        public string PluginassetID { get; set; } = "";
        public string PackageHash { get; set; } = "";
        public string Extension { get; set; } = "";
        public long BookSize { get; set; }
        public long CollectionKey { get; set; }
        public bool FileIsExist { get; set; } = true;
        public bool IsPurchaseFile { get; set; }
        public bool IsVideo { get; set; }
        public byte[] ArtworkByteData { get; set; }
        public string PurchasesArtworkPath { get; set; } = "";

        /// <summary>Play length in milliseconds.</summary>
        public double DurationFrame => Length.MilliSeconds;

        /// <summary>The artwork files the media library names for the track.</summary>
        public List<ArtworkEntity> ArtworkList { get; } = new List<ArtworkEntity>();

        #endregion

        #region artwork

        /// <summary>Reads the artwork of a purchased item (PurchasesArtworkPath) from the device.</summary>
        public void GetIOSMediaPurchaseArtwork(IPod ipod)
        {
            if (ArtworkByteData == null && !string.IsNullOrEmpty(PurchasesArtworkPath))
                ArtworkByteData = ReadDeviceFile(ipod, PurchasesArtworkPath);
        }

        /// <summary>
        /// Reads the album artwork the media library (MediaLibrary.sqlitedb) names for the track
        /// from the device. The library tables changed with iOS 8 and iOS 9.
        /// </summary>
        public void GetIosMediaAlbumArtwork(IPod ipod, ArtworkFormat format)
        {
            if (ArtworkByteData != null || ipod == null)
                return;
            MediaLibraryDBHelper helper = new MediaLibraryDBHelper(ipod);
            if (!helper.OpenDataBase())
                return;
            try
            {
                List<Track> tracks = new List<Track> { this };
                if (helper.VersionChat >= 9)
                    helper.ReadiOS9ArtworkItems(tracks);
                else if (helper.VersionChat == 8)
                    helper.ReadiOS8ArtworkItems(tracks);
                else
                    helper.ReadNewIosArtworkItems(tracks);
            }
            finally
            {
                helper.CloseDB();
            }
            ArtworkEntity artwork = ArtworkList.FirstOrDefault(a => !string.IsNullOrEmpty(a.FilePath) && ipod.FileSystem.FileExists(a.FilePath));
            if (artwork != null)
                ArtworkByteData = ReadDeviceFile(ipod, artwork.FilePath);
        }

        static byte[] ReadDeviceFile(IPod ipod, string devicePath)
        {
            if (ipod == null || !ipod.FileSystem.FileExists(devicePath))
                return null;
            string local = Path.Combine(ipod.Session.TempFilesPath, Guid.NewGuid().ToString("N"));
            ipod.FileSystem.CopyFileFromDevice(devicePath, local);
            if (!File.Exists(local))
                return null;
            byte[] data = File.ReadAllBytes(local);
            File.Delete(local);
            return data;
        }

        #endregion

        internal override void Read(IPod iPod, BinaryReader reader)
        {
            base.Read(iPod, reader);
            long start = reader.BaseStream.Position;
            _header = ListContainerHeader.Read(reader, "mhit");
            DataObject.ReadAll(reader, _header.GetInt32(0x0C), _dataObjects);
            DataObject.SkipTo(reader, start + _header.SectionSize);

            Id = (uint)_header.GetInt32(0x10);
            FileType = FileTypeName(_header.GetInt32(0x18));
            Rating = new IPodRating(_header.GetByte(0x1F));
            DateLastModified = FromMacTime(_header.GetInt32(0x20));
            _fileSize = new IPodTrackSize((uint)_header.GetInt32(0x24));
            _trackLength = new IPodTrackLength((uint)_header.GetInt32(0x28));
            TrackNumber = (uint)_header.GetInt32(0x2C);
            AlbumTrackCount = (uint)_header.GetInt32(0x30);
            Year = (uint)_header.GetInt32(0x34);
            Bitrate = (uint)_header.GetInt32(0x38);
            SampleRate = (uint)_header.GetInt32(0x3C) >> 16;
            VolumeAdjustment = _header.GetInt32(0x40);
            StartTime = (uint)_header.GetInt32(0x44);
            StopTime = (uint)_header.GetInt32(0x48);
            PlayCount = (uint)_header.GetInt32(0x50);
            DateLastPlayed = FromMacTime(_header.GetInt32(0x58));
            DiscNumber = (uint)_header.GetInt32(0x5C);
            TotalDiscCount = (uint)_header.GetInt32(0x60);
            DateAdded = FromMacTime(_header.GetInt32(0x68));
            BookmarkTime = (uint)_header.GetInt32(0x6C);
            DBId = _header.GetInt64(0x70);
            RememberPlaybackPosition = _header.GetByte(0xAC);
            MediaType = ParseMediaType((uint)_header.GetInt32(0xD0));
            PersistentID = DBId.ToString();

            Title = GetText(DataObject.Title);
            Album = GetText(DataObject.Album);
            Artist = GetText(DataObject.Artist);
            AlbumArtist = GetText(DataObject.AlbumArtist);
            Genre = GetText(DataObject.Genre);
            Composer = GetText(DataObject.Composer);
            Comment = GetText(DataObject.Comment);
            string location = GetText(DataObject.Location);
            FilePath = location.Replace(':', '/');
            Extension = Path.GetExtension(FilePath);
            IsVideo = (MediaType & MediaType.Video) != 0;
        }

        internal override void Write(BinaryWriter writer)
        {
            SetText(DataObject.Title, Title);
            SetText(DataObject.Album, Album);
            SetText(DataObject.Artist, Artist);
            SetText(DataObject.AlbumArtist, AlbumArtist);
            SetText(DataObject.Genre, Genre);
            SetText(DataObject.Composer, Composer);
            SetText(DataObject.Comment, Comment);
            SetText(DataObject.Location, (FilePath ?? "").Replace('\\', '/').Replace('/', ':'));

            _header.SetInt32(0x0C, _dataObjects.Count);
            _header.SetInt32(0x10, (int)Id);
            _header.SetInt32(0x18, FileTypeCode(FileType));
            _header.SetByte(0x1F, (byte)Rating.Ratingnum);
            _header.SetInt32(0x20, ToMacTime(DateLastModified));
            _header.SetInt32(0x24, (int)FileSize.ByteCount);
            _header.SetInt32(0x28, (int)Length.MilliSeconds);
            _header.SetInt32(0x2C, (int)TrackNumber);
            _header.SetInt32(0x30, (int)AlbumTrackCount);
            _header.SetInt32(0x34, (int)Year);
            _header.SetInt32(0x38, (int)Bitrate);
            _header.SetInt32(0x3C, (int)(SampleRate << 16));
            _header.SetInt32(0x40, VolumeAdjustment);
            _header.SetInt32(0x44, (int)StartTime);
            _header.SetInt32(0x48, (int)StopTime);
            _header.SetInt32(0x50, (int)PlayCount);
            _header.SetInt32(0x58, ToMacTime(DateLastPlayed));
            _header.SetInt32(0x5C, (int)DiscNumber);
            _header.SetInt32(0x60, (int)TotalDiscCount);
            _header.SetInt32(0x68, ToMacTime(DateAdded));
            _header.SetInt32(0x6C, (int)BookmarkTime);
            _header.SetInt64(0x70, DBId);
            _header.SetByte(0xAC, RememberPlaybackPosition);
            _header.SetInt32(0xD0, (int)StoredMediaType(MediaType));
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

        string GetText(int type)
        {
            return _dataObjects.FirstOrDefault(d => d.Type == type)?.GetString() ?? "";
        }

        void SetText(int type, string value)
        {
            DataObject mhod = _dataObjects.FirstOrDefault(d => d.Type == type);
            if (string.IsNullOrEmpty(value))
            {
                if (mhod != null)
                    _dataObjects.Remove(mhod);
            }
            else if (mhod == null)
            {
                _dataObjects.Add(new DataObject(type, value));
            }
            else
            {
                mhod.SetString(value);
            }
        }

        /// <summary>Times of the database count seconds from 1904-01-01.</summary>
        const uint MacToUnix = 2082844800;

        static IPodDateTime FromMacTime(int value)
        {
            uint mac = (uint)value;
            return new IPodDateTime(mac > MacToUnix ? mac - MacToUnix : 0);
        }

        static int ToMacTime(IPodDateTime value)
        {
            return value == null || value.TimeStamp == 0 ? 0 : (int)(value.TimeStamp + MacToUnix);
        }

        static string FileTypeName(int code)
        {
            byte[] chars = BitConverter.GetBytes(code);
            Array.Reverse(chars);
            return System.Text.Encoding.ASCII.GetString(chars).Trim('\0', ' ');
        }

        static int FileTypeCode(string name)
        {
            byte[] chars = new byte[4];
            System.Text.Encoding.ASCII.GetBytes((name ?? "").PadRight(4).Substring(0, 4)).CopyTo(chars, 0);
            Array.Reverse(chars);
            return BitConverter.ToInt32(chars, 0);
        }

        /// <summary>The stored media kind, with the names a caller may use for the same kind.</summary>
        static MediaType ParseMediaType(uint value)
        {
            return value == 0 ? MediaType.Music : (MediaType)value;
        }

        static uint StoredMediaType(MediaType type)
        {
            switch (type)
            {
                case MediaType.Audio: return (uint)MediaType.Music;
                case MediaType.Movie:
                case MediaType.Movies: return (uint)MediaType.Video;
                case MediaType.AudioBook: return (uint)MediaType.Audiobook;
                case MediaType.Music_Video: return (uint)MediaType.MusicVideo;
                case MediaType.TV_Show:
                case MediaType.TV_Show_Video: return (uint)MediaType.TVShow;
                case MediaType.Ringtones:
                case MediaType.RingTone: return (uint)MediaType.Ringtone;
                default: return (uint)type;
            }
        }

        public override string ToString()
        {
            return string.IsNullOrEmpty(Artist) ? Title : Artist + " - " + Title;
        }
    }
}
