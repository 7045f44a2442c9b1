/*
 * The device's music database: iTunes_Control/iTunes/iTunesCDB on iOS devices (compressed),
 * iTunesDB on other players. Parse copies it from the device into the session's temp folder and
 * reads tracks and playlists; Save writes it back in the form it was read in.
 */
using System;
using System.Diagnostics;
using System.IO;
using calriVio.Core.iPhoneData.Exceptions;

namespace calriVio.Core.iPhoneData.Parsers.iTunesDB
{
    class MusicDatabase
    {
        readonly IPod _iPod;

        public MusicDatabase(IPod iPod)
        {
            _iPod = iPod;
        }

        public IPod IPod => _iPod;

        public DatabaseRoot DatabaseRoot { get; private set; } = new DatabaseRoot();

        public TrackList TracksList => DatabaseRoot.Tracks;

        public PlaylistList PlaylistsList { get; private set; }

        public CompatibilityType Compatibility { get; set; } = CompatibilityType.Unknown;

        public bool IsDirty { get; set; }

        /// <summary>True when the database held fewer data sets than its header announces.</summary>
        public bool DataBaseDamage { get; private set; }

        string DevicePath => _iPod.FileSystem.ITunesFolderPath.TrimEnd('/', '\\') + "/" + (_iPod.DeviceInfo.IsIosDevice ? "iTunesCDB" : "iTunesDB");

        public void Parse()
        {
            string devicePath = DevicePath;
            if (!_iPod.FileSystem.FileExists(devicePath))
            {
                throw new InvalidIPodDriveException("Ex_InvalidIPodDrive_NotIPod", devicePath);
            }
            string localPath = Path.Combine(_iPod.Session.TempFilesPath, Path.GetFileName(devicePath));
            _iPod.FileSystem.CopyFileFromDevice(devicePath, localPath);

            DatabaseRoot root = new DatabaseRoot();
            root.Read(_iPod, File.ReadAllBytes(localPath));
            DatabaseRoot = root;
            DataBaseDamage = root.SetCount < root.DeclaredSetCount || TracksList == null;
            PlaylistsList = root.GetPlaylistList();
            if (PlaylistsList != null)
            {
                PlaylistsList.Database = this;
                PlaylistsList.ResolveTracks(_iPod, TracksList);
            }
            root.GetPlaylistListV2()?.ResolveTracks(_iPod, TracksList);
            Compatibility = CompatibilityType.Compatible;
            IsDirty = false;
            Trace.TraceInformation(string.Format("Music database read: {0} tracks, {1} playlists.", TracksList?.Count ?? 0, PlaylistsList?.Count ?? 0));
        }

        public void AssertIsWritable()
        {
            if (Compatibility != CompatibilityType.Compatible)
            {
                throw new InvalidIPodDriveException("Ex_InvalidIPodDrive_NotWritable", Compatibility.ToString());
            }
        }

        public void Save()
        {
            AssertIsWritable();
            string devicePath = DevicePath;
            string localPath = Path.Combine(_iPod.Session.TempFilesPath, Path.GetFileName(devicePath));
            File.WriteAllBytes(localPath, DatabaseRoot.ToBytes());
            if (_iPod.FileSystem.FileExists(devicePath))
            {
                _iPod.FileSystem.DeleteFile(devicePath);
            }
            _iPod.FileSystem.CopyFileToDevice(localPath, devicePath);
            IsDirty = false;
        }
    }
}
