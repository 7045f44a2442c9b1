using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.BackupExecutor.Media;
using calriVio.Utilities.Plist;
using Xunit;

namespace Tests.iPhoneData
{
    /// <summary>
    /// The device's media backed up beside a backup (calriVio.Core.BackupExecutor's BackupMedia), on the device the
    /// device-data tests lay out: in the folders that the restore (PhoneTrans.RestoreiOS) and the backup query (PhoneTrans.Query.iOS.Data)
    /// read by media type number.
    /// </summary>
    public partial class DeviceDataTests
    {
        [Fact]
        public void TheMediaBackup_CopiesTheSongsWithTheirPlaylists_AndThePhotoLibraryWhenAsked()
        {
            byte[] song = MusicDatabase(101, 102);
            byte[] photo = { 1, 2, 3 };
            DeviceFile("DCIM/100APPLE/IMG_0001.JPG", photo);
            DeviceFile("DCIM/100APPLE/IMG_0001.AAE", new byte[] { 4 });
            DeviceFile("DCIM/100APPLE/IMG_0002.MOV", new byte[] { 5, 6 });
            DeviceFile("PhotoData/Sync/100SYNCD/IMG_0100.JPG", new byte[] { 7 });
            DeviceFile("PhotoData/Photos.sqlite", new byte[] { 8 });
            ConnectedDevice();
            string backup = Path.Combine(_folder, "Backup");
            var progress = new List<double>();
            var media = new BackupMedia(Udid);
            media.Progress += progress.Add;

            media.Backup(backup, true);

            string folder = Path.Combine(backup, BackupMedia._mediaFolderName);
            // Songs by their type (Music 1); the photo library in the folder PhoneTrans.Query.iOS.Data reads it from
            // (1048578), the camera roll's videos in 16777218.
            Assert.Equal(new[] { "1", "1048578", "16777218" }, Directory.GetDirectories(folder).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(song, File.ReadAllBytes(Path.Combine(folder, "1", "ABCD.mp3")));
            Assert.Equal(new[] { "IMG_0001.JPG", "IMG_0100.JPG" }, Directory.GetFiles(Path.Combine(folder, "1048578")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(photo, File.ReadAllBytes(Path.Combine(folder, "1048578", "IMG_0001.JPG")));
            Assert.Equal(new[] { "IMG_0002.MOV" }, Directory.GetFiles(Path.Combine(folder, "16777218")).Select(Path.GetFileName));
            // The playlist holds the song that was copied, not the one missing on the device.
            var groups = (List<object>)((Dictionary<string, object>)PListReadWrite.readPlist(Path.Combine(folder, "1", BackupMedia._infoName)))["Groups"];
            var roadTrip = (Dictionary<string, object>)groups.Single();
            Assert.Equal("Road Trip", roadTrip["Name"]);
            Assert.Equal(new object[] { "ABCD.mp3" }, (List<object>)roadTrip["Items"]);
            Assert.Equal(100, progress.Last());
        }
    }
}
