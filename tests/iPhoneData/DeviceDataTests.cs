using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.Converter.ConvertTools;
using System.Data.SQLite;
using System.Text;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iPhoneData.Parsers.Information.Factory;
using calriVio.Core.iPhoneData.Parsers.iTunesDB;
using calriVio.Core.iPhoneData.Parsers.Recordings;
using calriVio.Core.iPhoneData.Photo;
using calriVio.Core.iTunesAPI;
using Claunia.PropertyList;
using Ionic.Zlib;
using Xunit;

namespace Tests.iPhoneData
{
    /// <summary>
    /// The device data readers (calriVio.Core.iPhoneData) on the device the Apple device layer presents for a folder
    /// the test lays out: Device.plist for its values, Media/ for its file system.
    /// </summary>
    [Collection(AppleDevice.AppleDeviceTests.Name)]
    public partial class DeviceDataTests : IDisposable
    {
        private const string Udid = "00008101-000A1B2C3D4E5F60";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private string Media => Path.Combine(_folder, "Media");

        public DeviceDataTests()
        {
            Directory.CreateDirectory(Media);
            PropertyListParser.SaveAsXml(new NSDictionary
            {
                { "DeviceName", "Bob's iPhone" },
                { "ProductVersion", "15.2" },
                { "ProductType", "iPhone12,1" },
                { "UniqueDeviceID", Udid },
                { "SerialNumber", "DX3ABC123" },
            }, new FileInfo(Path.Combine(_folder, "Device.plist")));
        }

        public void Dispose()
        {
            CIPodManager.getInstance().RemoveCIPod(Udid);
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        /// <summary>The device object, as the device monitor adds it when the phone connects.</summary>
        private IPod ConnectedDevice()
        {
            var iphone = new IPhone(Tests.AppleDevice.AppleDeviceTests.ConnectedDevices(_folder).Single(), FileSystemAccess.Afc, false);
            iphone.InitDeviceConnect();
            return CIPodManager.getInstance().AddCIPod(Udid, iphone);
        }

        private string DeviceFile(string path, byte[] content)
        {
            string local = Path.Combine(Media, path.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, content);
            return local;
        }

        [Fact]
        public void TheBookList_GivesTheBooksTheDeviceHolds()
        {
            DeviceFile("Books/Dune.epub/mimetype", new byte[1200]);
            DeviceFile("Books/Dune.epub/OEBPS/content.opf", new byte[800]);
            DeviceFile("Books/Manual.pdf", new byte[5000]);
            var books = new NSArray(
                new NSDictionary { { "Name", "Dune" }, { "Artist", "Frank Herbert" }, { "Persistent ID", "A1" }, { "Path", "Dune.epub" } },
                new NSDictionary { { "Name", "Manual" }, { "Persistent ID", "B2" }, { "Path", "Manual.pdf" } },
                new NSDictionary { { "Name", "Gone" }, { "Persistent ID", "C3" }, { "Path", "Gone.epub" } });
            PropertyListParser.SaveAsXml(new NSDictionary { { "Books", books } }, new FileInfo(Path.Combine(Media, "Books", "Books.plist")));
            IPod pod = ConnectedDevice();

            var manager = new IBookManager(CIPodManager.getInstance().GetCIPodByKey(Udid));
            manager.CreateBooksCollections();
            manager.GetiBooksByPlist();

            Assert.Equal(new[] { "Dune", "Manual" }, manager.BookTracks.Select(b => b.Title));
            Track dune = manager.BookTracks[0], manual = manager.BookTracks[1];
            Assert.Equal(("/Books/Dune.epub", MediaType.Books, "Frank Herbert", 2000L), (dune.FilePath, dune.MediaType, dune.Artist, dune.BookSize));
            Assert.Equal(("/Books/Manual.pdf", MediaType.PDFBooks, 5000L), (manual.FilePath, manual.MediaType, manual.BookSize));
        }

        [Fact]
        public void TheBookList_KeepsThePurchases_WhenTheSyncListHasNoBooks()
        {
            DeviceFile("Books/Purchases/Novel.pdf", new byte[3000]);
            PropertyListParser.SaveAsXml(new NSDictionary { { "Books", new NSArray(new NSDictionary { { "Name", "Novel" }, { "Persistent ID", "D4" }, { "Path", "Novel.pdf" } }) } },
                new FileInfo(Path.Combine(Media, "Books", "Purchases", "Purchases.plist")));
            Directory.CreateDirectory(Path.Combine(Media, "Books", "Sync"));
            PropertyListParser.SaveAsXml(new NSDictionary { { "Version", 1 } }, new FileInfo(Path.Combine(Media, "Books", "Sync", "Books.plist")));
            ConnectedDevice();

            var manager = new IBookManager(CIPodManager.getInstance().GetCIPodByKey(Udid));
            manager.GetiBooksByPlist();

            Track novel = manager.BookTracks.Single();
            Assert.Equal(("Novel", "/Books/Purchases/Novel.pdf", true), (novel.Title, novel.FilePath, novel.IsPurchaseFile));
        }

        private void DeviceDatabase(string path, params string[] sql)
        {
            string local = DeviceFile(path, new byte[0]);
            using (var connection = new SQLiteConnection("Data Source=" + local))
            {
                connection.Open();
                foreach (string statement in sql)
                    new SQLiteCommand(statement, connection).ExecuteNonQuery();
            }
            SQLiteConnection.ClearAllPools();
        }

        [Fact]
        public void ThePhotoDatabase_IsCopiedToThePcWithThePhotosItHolds()
        {
            DeviceDatabase("PhotoData/Photos.sqlite",
                "CREATE TABLE ZASSET (Z_PK INTEGER PRIMARY KEY, ZUUID VARCHAR, ZFILENAME VARCHAR)",
                "INSERT INTO ZASSET VALUES (1, '6F1C2B3A-0000-4000-8000-000000000001', 'IMG_0001.HEIC')",
                "INSERT INTO ZASSET VALUES (2, '6F1C2B3A-0000-4000-8000-000000000002', 'IMG_0002.JPG')");
            IPod pod = ConnectedDevice();

            DBPathModel copy = PhotoUUIDTools.getInstance().GetDataBaseObject(pod);
            using (var connection = new SQLiteConnection("Data Source=" + copy.LocalDBPath + ";Read Only=True"))
            {
                connection.Open();
                PhotoUUIDTools.getInstance().QuickAllPhotosUUIDs(connection, pod);
            }
            SQLiteConnection.ClearAllPools();

            Assert.False(copy.LocalDBPath.StartsWith(_folder));
            Assert.Equal(new[] { "6F1C2B3A-0000-4000-8000-000000000001", "6F1C2B3A-0000-4000-8000-000000000002" }, PhotoUUIDTools.getInstance().PhotoUUID);
        }

        [Fact]
        public void ADeviceWithoutPhotos_HasNoPhotoDatabaseToCopy()
        {
            Assert.Null(PhotoUUIDTools.getInstance().GetDataBaseObject(ConnectedDevice()));
        }

        [Fact]
        public void AnArchiveUnpackedToTheDevice_LeavesEachFileWithItsBytes()
        {
            string archive = Path.Combine(_folder, "Books.zip");
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(archive)))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("sub/a.epub"));
                zip.Write(Encoding.UTF8.GetBytes("a book"), 0, 6);
            }

            new calriVio.Core.iPhoneData.Transfer.MediaTrans.DeviceZipClass(ConnectedDevice()).DecompressFileToDevice("/Books", archive);

            Assert.Equal("a book", File.ReadAllText(Path.Combine(Media, "Books", "sub", "a.epub")));
        }

        [Fact]
        public void AFolderPackedOverALargerOlderArchive_HoldsOnlyItsOwnFiles()
        {
            DeviceFile("Books/a.epub", Encoding.UTF8.GetBytes("a book"));
            string archive = Path.Combine(_folder, "Books.zip");
            var old = new byte[20000];
            new Random(1).NextBytes(old);
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(File.Create(archive)))
            {
                zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry("old.epub"));
                zip.Write(old, 0, old.Length);
            }

            new calriVio.Core.iPhoneData.Transfer.MediaTrans.DeviceZipClass(ConnectedDevice()).CompressDeviceFolderFiles("/Books", archive);

            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipFile(archive))
            {
                Assert.Equal(new[] { "a.epub" }, zip.Cast<ICSharpCode.SharpZipLib.Zip.ZipEntry>().Select(e => e.Name));
            }
        }

        [Fact]
        public void TheVoiceMemos_AreReadFromTheRecordingsDatabase()
        {
            DeviceFile("Recordings/20230105 091500.m4a", new byte[3000]);
            DeviceDatabase("Recordings/Recordings.db",
                "CREATE TABLE ZRECORDING (Z_PK INTEGER PRIMARY KEY, ZDATE TIMESTAMP, ZITUNESPERSISTENTID INTEGER, ZCUSTOMLABEL VARCHAR, ZPATH VARCHAR, ZDURATION FLOAT)",
                "INSERT INTO ZRECORDING VALUES (1, 694516500, 77, 'Lecture', '/var/mobile/Media/Recordings/20230105 091500.m4a', 61.5)");
            IPod pod = ConnectedDevice();

            var recordings = new RecordingFile(CIPodManager.getInstance().GetCIPodByKey(Udid));
            bool found = recordings.CheckRecordingDB();
            RecordingEntry memo = recordings.GetRecordingFile(true).Single();

            Assert.True(found);
            Assert.Equal(("Lecture", "/Recordings/20230105 091500.m4a", 3000L, 61.5, 77L), (memo.Name, memo.Path, memo.Sizelength, memo.Timelength, memo.Pid));
        }

        /// <summary>A record of the music database: identifier, header length, header fields by offset, then the children.</summary>
        private static byte[] Record(string id, int headerLength, bool countInLength, Dictionary<int, long> fields, params byte[][] children)
        {
            byte[] header = new byte[headerLength];
            Encoding.ASCII.GetBytes(id).CopyTo(header, 0);
            BitConverter.GetBytes(headerLength).CopyTo(header, 4);
            int total = headerLength + children.Sum(c => c.Length);
            if (countInLength)
                BitConverter.GetBytes(total).CopyTo(header, 8);
            foreach (var field in fields)
                BitConverter.GetBytes(field.Key == 0x70 || field.Key == 0x1C ? field.Value : (int)field.Value).CopyTo(header, field.Key);
            return header.Concat(children.SelectMany(c => c)).ToArray();
        }

        private static byte[] Text(int type, string value)
        {
            byte[] text = Encoding.Unicode.GetBytes(value);
            byte[] body = new byte[16 + text.Length];
            BitConverter.GetBytes(1).CopyTo(body, 0);
            BitConverter.GetBytes(text.Length).CopyTo(body, 4);
            text.CopyTo(body, 16);
            return Record("mhod", 0x18, true, new Dictionary<int, long> { { 12, type } }, body);
        }

        private static byte[] TrackRecord(int id, long dbId, string title, string artist, string location, int milliseconds)
        {
            return Record("mhit", 0x184, true, new Dictionary<int, long> { { 0x0C, 3 }, { 0x10, id }, { 0x28, milliseconds }, { 0x70, dbId }, { 0xD0, 1 } },
                Text(1, title), Text(4, artist), Text(2, location));
        }

        /// <summary>
        /// The device's music database: the songs Blue (its file on the device) and Gone (its file
        /// missing), and the playlist Road Trip of the tracks given by id (Blue 101, Gone 102).
        /// </summary>
        private byte[] MusicDatabase(params int[] roadTrip)
        {
            byte[] song = Enumerable.Range(0, 4000).Select(i => (byte)i).ToArray();
            DeviceFile("iTunes_Control/Music/F01/ABCD.mp3", song);
            byte[] tracks = Record("mhsd", 0x60, true, new Dictionary<int, long> { { 12, 1 } },
                Record("mhlt", 0x5C, false, new Dictionary<int, long> { { 8, 2 } },
                    TrackRecord(101, 9001, "Blue", "Ann", ":iTunes_Control:Music:F01:ABCD.mp3", 185000),
                    TrackRecord(102, 9002, "Gone", "Ben", ":iTunes_Control:Music:F02:EFGH.mp3", 1000)));
            byte[] playlists = Record("mhsd", 0x60, true, new Dictionary<int, long> { { 12, 2 } },
                Record("mhlp", 0x5C, false, new Dictionary<int, long> { { 8, 1 } },
                    Record("mhyp", 0x6C, true, new Dictionary<int, long> { { 0x0C, 1 }, { 0x10, roadTrip.Length }, { 0x1C, 555 } },
                        new[] { Text(1, "Road Trip") }.Concat(roadTrip.Select(id => Record("mhip", 0x4C, true, new Dictionary<int, long> { { 0x18, id } }))).ToArray())));
            byte[] root = Record("mhbd", 0xBC, false, new Dictionary<int, long> { { 0x10, 0x75 }, { 0x14, 2 } });
            DeviceFile("iTunes_Control/iTunes/iTunesCDB", root.Concat(ZlibStream.CompressBuffer(tracks.Concat(playlists).ToArray())).ToArray());
            return song;
        }

        [Fact]
        public void TheMusicDatabase_GivesTheTracksAndPlaylistsOfTheDevice()
        {
            MusicDatabase(102);
            DeviceDatabase("iTunes_Control/iTunes/MediaLibrary.sqlitedb",
                "CREATE TABLE item_store (item_pid INTEGER PRIMARY KEY, sync_id INTEGER)",
                "INSERT INTO item_store VALUES (-4455, 9001)",
                "CREATE TABLE artwork_token (artwork_token VARCHAR, entity_pid INTEGER)",
                "CREATE TABLE artwork (artwork_token VARCHAR, relative_path VARCHAR)",
                "INSERT INTO artwork_token VALUES ('tok1', -4455)",
                "INSERT INTO artwork VALUES ('tok1', '3c/cover.jpeg')");
            byte[] cover = Enumerable.Range(0, 700).Select(i => (byte)i).ToArray();
            DeviceFile("iTunes_Control/iTunes/Artwork/Originals/3c/cover.jpeg", cover);
            IPod pod = ConnectedDevice();

            pod.RefreshMusic();
            pod.Tracks.BindingList[0].GetIosMediaAlbumArtwork(pod, ArtworkFormat.UI);

            Track blue = pod.Tracks.BindingList[0], gone = pod.Tracks.BindingList[1];
            Assert.Equal(("Blue", "Ann", "/iTunes_Control/Music/F01/ABCD.mp3", 185000u, MediaType.Music), (blue.Title, blue.Artist, blue.FilePath, blue.Length.MilliSeconds, blue.MediaType));
            Assert.Equal(("-4455", true), (blue.PersistentID, blue.FileIsExist));
            Assert.Equal(cover, blue.ArtworkByteData);
            Assert.Equal(("9002", false), (gone.PersistentID, gone.FileIsExist));
            Playlist roadTrip = pod.Playlists.Single();
            Assert.Equal(("Road Trip", 555L), (roadTrip.Name, roadTrip.Id));
            Assert.Same(gone, roadTrip.Tracks.Single());
        }

        [Fact]
        public void ADeviceWithoutAMusicDatabase_HasNoTracks()
        {
            IPod pod = ConnectedDevice();

            pod.RefreshMusic();

            Assert.Empty(pod.Tracks);
            Assert.False(pod.MediaDamage);
            Assert.False(File.Exists(Path.Combine(Media, "iTunes_Control", "iTunes", "iTunesCDB")));
        }

        [Fact]
        public void AConversionWithoutFFmpeg_EndsWithEveryItemFailed()
        {
            // ffmpeg.exe is not shipped: no encode starts, yet the batch must end and report it.
            var converter = MediaConverter.getInstence();
            converter.ReInit();
            converter.LoadDeviceSupportEntity(ConnectedDevice());
            foreach (string song in new[] { "a.mp3", "b.mp3" })
            {
                File.WriteAllBytes(Path.Combine(_folder, song), new byte[100]);
                converter.CreateConvertInfo(Path.Combine(_folder, song), false, true, false, true, Guid.NewGuid());
            }
            object[] counts = null;
            MediaConverter.AllEncodeFinishedHandler finished = (id, parms) => counts = parms;
            converter.AllEncodeFinishedEvent += finished;

            converter.ConvertMedia(new Dictionary<string, object> { { "AudioFormat", "mp3" } });
            converter.AllEncodeFinishedEvent -= finished;

            Assert.Equal(new object[] { 0, 2, 0 }, counts);
        }

        [Fact]
        public void TheTransferJournal_IsMadeOnTheFirstLoad()
        {
            string journal = Path.Combine(_folder, "Transaction.xml");

            XMLOperating.Load(journal);

            Assert.True(File.Exists(journal));
            Assert.True(XMLOperating.SaveXML(new ImportFileModel(7, "Song.mp3", "NotStart", "DX3ABC123", "Song.mp3")));
        }

        [Fact]
        public void ABlankTrackFromTheDesktopLibrary_KeepsItsPlayingTime()
        {
            var entry = new calriVio.Core.iTunes.Entity.Track { Location = "Song.mp3", Size = 4000000, Totaltime = 215000 };

            Assert.Equal(215000u, calriVio.Core.iPhoneData.Transfer.Util.UtilTools.CreateBlankTrack(ref entry).Length);
        }

        [Fact]
        public void AnM4aFile_IsAVoiceMemoOnlyWhenItCarriesTheRecordingMark()
        {
            string song = Path.Combine(_folder, "Song.m4a"), memo = Path.Combine(_folder, "Memo.m4a");
            File.WriteAllBytes(song, new byte[3000]);
            File.WriteAllBytes(memo, new byte[3000].Concat(Encoding.UTF8.GetBytes("com.apple.VoiceMemos")).ToArray());

            Assert.Equal(MediaType.Audio, calriVio.Core.iPhoneData.Transfer.Util.UtilTools.CreateBlankTrack(song).DBMediaType);
            Assert.Equal(MediaType.VoiceMemo, calriVio.Core.iPhoneData.Transfer.Util.UtilTools.CreateBlankTrack(memo).DBMediaType);
        }

        [Fact]
        public void TheContactSync_DoesNotOpen_TheDeviceSyncServiceIsNotThere()
        {
            IPod pod = ConnectedDevice();
            var contacts = InformationFactory.CreateServiceContact();
            contacts.devicePod = pod;

            Assert.False(contacts.OpenContactService());
            Assert.Empty(contacts.QueryContacts() ?? new List<ContactEntity>());
        }

        [Fact]
        public void TheBookmarkQuery_ReportsItsOwnCategory_WhenTheDeviceSyncServiceDoesNotOpen()
        {
            ConnectedDevice();
            var bookmarks = new PhoneTrans.Query.iOS.Data.Device.ByService.BookmarkService(Udid);
            var failed = new List<PhoneTrans.Enums.DeviceData.MenuItemCategory>();
            bookmarks.QueryDataFailedEvent += (number, category) => failed.Add(category);

            Assert.Null(bookmarks.QuertData());
            Assert.Equal(PhoneTrans.Enums.DeviceData.MenuItemCategory.Bookmarks, Assert.Single(failed));
        }
    }
}
