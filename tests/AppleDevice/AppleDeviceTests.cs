using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.ErrorCode;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesAPI;
using calriVio.Service.BackupExecutor;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Service.BackupExecutor.Model;
using Claunia.PropertyList;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// The device object and what runs on it, on the device that the Apple device layer presents
    /// for a folder the test lays out (the AppleDeviceFolder setting). The setting is the layer's,
    /// shared by all: the classes that set it run in one collection, one after another.
    /// </summary>
    [Collection(Name)]
    public partial class AppleDeviceTests : IDisposable
    {
        public const string Name = "AppleDevice";

        private const string Udid = "00008030-001A2B3C4D5E6F70";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly byte[] _photo = Enumerable.Range(0, 300000).Select(i => (byte)(i * 7)).ToArray();

        public AppleDeviceTests()
        {
            var values = new NSDictionary
            {
                { "DeviceName", "Ann's iPhone" },
                { "ProductVersion", "16.4" },
                { "ProductType", "iPhone14,2" },
                { "UniqueDeviceID", Udid },
                { "SerialNumber", "F2LXK0ABCD12" },
                { "com.apple.disk_usage", new NSDictionary { { "TotalDiskCapacity", 128000000000 }, { "TotalDataCapacity", 115000000000 }, { "TotalDataAvailable", 53687091200 } } },
            };
            Directory.CreateDirectory(_folder);
            PropertyListParser.SaveAsXml(values, new FileInfo(Path.Combine(_folder, "Device.plist")));
            Directory.CreateDirectory(Path.Combine(_folder, "Media", "DCIM", "100APPLE"));
            Directory.CreateDirectory(Path.Combine(_folder, "Media", "Books"));
            File.WriteAllBytes(Path.Combine(_folder, "Media", "DCIM", "100APPLE", "IMG_0001.JPG"), _photo);
            Directory.CreateDirectory(Path.Combine(_folder, "Apps", "net.whatsapp.WhatsApp", "Documents"));
        }

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        /// <summary>The devices the layer reports connected, as the device monitor subscribes for them.</summary>
        internal static List<IntPtr> ConnectedDevices(string folder)
        {
            AppleMobileDeviceAPI.DeviceFolder = folder;
            var devices = new List<IntPtr>();
            var notification = new AMDeviceNotification();
            AppleMobileDeviceAPI.AMDeviceNotificationSubscribe((ref AMDeviceNotificationCallbackInfo info) =>
            {
                if (info.msg == NotificationMessage.Connected)
                    devices.Add(info.dev_ptr);
            }, 0, 1, 0, ref notification);
            return devices;
        }

        private IPhone ConnectedPhone()
        {
            var iphone = new IPhone(ConnectedDevices(_folder).Single(), FileSystemAccess.Afc, false);
            iphone.InitDeviceConnect();
            return iphone;
        }

        [Fact]
        public void TheDeviceListsItsMediaAndCopiesAPhotoToThePc()
        {
            IPhone iphone = ConnectedPhone();
            string copy = Path.Combine(_folder, "copy.jpg");

            var folders = iphone.GetItemsInDirectory("/", DirectoryItems.Folders);
            var photos = iphone.GetItemsInDirectory("/DCIM/100APPLE", DirectoryItems.Files);
            bool copied = iphone.CopyFileFromDevice(photos.Single().Path, copy);

            Assert.True(iphone.IsConnected);
            Assert.Equal(IPhone.ConnectedResult, iphone.ConnectResult);
            Assert.Equal(Udid, iphone.GetDeviceUUID());
            Assert.Equal(new Version(16, 4), iphone.Device_VERSION);
            Assert.Equal("Ann's iPhone", iphone._dic["DeviceName"]);
            Assert.Equal(new[] { "Books", "DCIM" }, folders.Select(f => f.Name).OrderBy(n => n));
            Assert.Equal("IMG_0001.JPG", photos.Single().Name);
            Assert.Equal(_photo.Length, photos.Single().Size);
            Assert.True(copied);
            Assert.Equal(_photo, File.ReadAllBytes(copy));
        }

        [Fact]
        public void CopyingAMissingPcFileToTheDevice_LeavesTheDeviceFileAsItWas()
        {
            IPhone iphone = ConnectedPhone();

            bool written = iphone.CopyFileToDevice(Path.Combine(_folder, "absent.jpg"), "/DCIM/100APPLE/IMG_0001.JPG");

            Assert.False(written);
            Assert.Equal(_photo, File.ReadAllBytes(Path.Combine(_folder, "Media", "DCIM", "100APPLE", "IMG_0001.JPG")));
        }

        [Fact]
        public void AnEmptyDeviceFile_IsCopiedToThePcAsAnEmptyFile()
        {
            File.WriteAllBytes(Path.Combine(_folder, "Media", "Books", "empty.txt"), new byte[0]);
            IPhone iphone = ConnectedPhone();
            string copy = Path.Combine(_folder, "empty.txt");

            Assert.True(iphone.CopyFileFromDevice("/Books/empty.txt", copy));
            Assert.True(File.Exists(copy));
        }

        [Fact]
        public void WithNoDeviceFolderSet_NoDeviceIsReported()
        {
            Assert.Empty(ConnectedDevices(null));
            Assert.Empty(ConnectedDevices(""));
        }

        [Fact]
        public void AnAppsContainerOpensForItsApp_AnAppNotOnTheDeviceHasNone()
        {
            IPhone iphone = ConnectedPhone();
            string notes = Path.Combine(_folder, "notes.txt");
            File.WriteAllText(notes, "chat backup");

            bool opened = iphone.AppConnection("net.whatsapp.WhatsApp");
            bool written = iphone.CopyFileToDevice(notes, "/Documents/notes.txt");
            iphone.CloseAppConnection();

            Assert.True(opened && written);
            Assert.Equal("chat backup", File.ReadAllText(Path.Combine(_folder, "Apps", "net.whatsapp.WhatsApp", "Documents", "notes.txt")));
            Assert.False(iphone.ItemExists("/Documents/notes.txt"));
            Assert.Equal(new[] { "notes.txt" }, iphone.GetAppDirectory("net.whatsapp.WhatsApp", "/Documents").Select(f => f.Name));
            Assert.True(iphone.CheckAppDirExsit("net.whatsapp.WhatsApp", "/Documents"));
            Assert.Null(iphone.CheckAppDirExsit("com.example.absent", "/"));
            Assert.False(iphone.AppConnection("com.example.absent"));
        }

        [Fact]
        public void ABackupOfTheDevice_EndsInTheBackupServiceNotStarting()
        {
            IPhone iphone = ConnectedPhone();
            string saveFolder = Path.Combine(_folder, "Backups");
            Directory.CreateDirectory(saveFolder);
            var errors = new List<Tuple<OperationErrorCode, int>>();
            var completed = new List<BackupEventArgs>();
            var backup = new BackupOrRestoreDevice(iphone, BackupExcuteType.Backup, saveFolder);
            backup.Error += (code, deviceCode) => errors.Add(Tuple.Create(code, deviceCode));
            backup.Completed += completed.Add;

            backup.Backup();

            Assert.Equal(new[] { Tuple.Create(OperationErrorCode.IphoneConnectedFailed, -808) }, errors);
            Assert.NotEmpty(completed);
            Assert.All(completed, c => Assert.False(c.Result));
        }
    }
}
