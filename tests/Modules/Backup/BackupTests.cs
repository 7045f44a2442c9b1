using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.AndroidCore.Android.Model;
using calriVio.Service.AppDownload;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using Claunia.PropertyList;
using CommonServiceLocator;
using Tests.AppleDevice;
using Tests.Internet;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.Modules.Backup
{
    /// <summary>
    /// The backup module's job (AppTrans.Module.Backup TransferViewModel → calriVio.Service.iTunesBackup.AppDataTransfer): the service is put into backup mode and
    /// backs up the chosen apps of the iPhone that the Apple device layer presents for a folder. The
    /// device's backup service is not rebuilt, so the app data backup ends in the code's own error.
    /// An Android phone's apps come from the phone app's server, for which a local server stands in.
    /// (AppTrans.Module.Backup's view models hold WPF types and cannot load under Mono: the service is called as they call it.)
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class BackupTests : IDisposable
    {
        private const string Udid = "00008101-000B1C2D3E4F5A60";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public BackupTests()
        {
            var values = new NSDictionary
            {
                { "DeviceName", "Ann's iPhone" }, { "ProductVersion", "16.4" }, { "BuildVersion", "20E247" },
                { "ProductType", "iPhone14,5" }, { "UniqueDeviceID", Udid }, { "SerialNumber", "G0NZK2ABC" },
            };
            FolderDevice.Write(Path.Combine(_folder, "device"), values);
        }

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        /// <summary>The connected iPhone's pointer, with the services registered as the start registers them.</summary>
        private string ConnectiPhone()
        {
            var (monitor, devPtr) = FolderDevice.Connect(Path.Combine(_folder, "device"));
            // The program's container (stubs/Prism).
            FolderDevice.Container(monitor);
            return devPtr;
        }

        [Fact]
        public void AppDataBackupOfAniPhone_RunsTheDeviceBackup_AndEndsInItsError()
        {
            string devPtr = ConnectiPhone();
            string backupPath = Path.Combine(_folder, "Backups");
            // A backup left by an earlier run of this device is cleared before the new one.
            Directory.CreateDirectory(Path.Combine(backupPath, Udid, "old"));
            var service = new AppDataTransferService();
            var steps = new List<TransferStepEnums>();
            var errors = new List<string>();
            var codes = new List<int>();
            var completed = new List<bool>();
            var failed = new ManualResetEventSlim();
            service.SetBackupOrToPC(true);
            service.StepEvent += steps.Add;
            service.TransferBackupOrRestoreHandle += (code, message) => codes.Add(code);
            service.ErrorEvent += (name, message) => { errors.Add(name); failed.Set(); };
            service.CompleteEvent += completed.Add;

            service.BackupFromiOSDevice(backupPath, devPtr, new List<string>() { "com.example.notes" }, AppDataType.AppData);

            Assert.True(failed.Wait(30000));
            // Only app data: no app is downloaded, the device is backed up, and its service does not start.
            Assert.Equal(new[] { TransferStepEnums.DecryptData }, steps.ToArray());
            Assert.Equal(new[] { "G0NZK2ABC" }, errors.ToArray());
            Assert.Single(codes);
            Assert.Empty(completed);
            Assert.False(Directory.Exists(Path.Combine(backupPath, Udid, "old")));
        }
    
        [Fact]
        public void AppBackup_WhenNoAppIsDownloaded_EndsBeforeTheDeviceBackup()
        {
            string devPtr = ConnectiPhone();
            var service = new AppDataTransferService();
            var steps = new List<TransferStepEnums>();
            var errors = new List<string>();
            service.SetBackupOrToPC(true);
            service.StepEvent += steps.Add;
            service.ErrorEvent += (name, message) => errors.Add(name + message);

            // The app is not on the phone, so nothing is downloaded for it.
            service.BackupFromiOSDevice(Path.Combine(_folder, "Backups"), devPtr, new List<string>() { "com.example.notes" }, AppDataType.All);

            Assert.Equal(new[] { TransferStepEnums.Downloading }, steps.ToArray());
            Assert.Equal(new[] { "" }, errors.ToArray());
        }

        /// <summary>
        /// An Android phone on USB whose app server is the given local server, reported to the
        /// program's Android monitor as the device connection reports a phone.
        /// </summary>
        private static void ConnectAndroid(string serial, LocalServer server)
        {
            var phone = new ConnectModel(ConnectedType.USB)
            {
                SerialNumber = serial, DeviceName = "Pixel 7", IPAddressPort = server.Address.Substring("http://".Length),
                DeviceBaseData = new DeviceBaseInfo { deviceModel = "Pixel 7", androidVersion = "14" }, DeviceStorage = new List<StorageModel>()
            };
            var monitor = ServiceLocator.Current.GetInstance<IAndroidDeviceMonitor>();
            monitor.GetType().GetMethod("Instance_DeviceConnectedEvent", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(monitor, new object[] { phone });
        }

        /// <summary>
        /// A phone's app server that lists one app, Maps, and answers every other request with 404,
        /// so the app's package cannot be exported. The paths it is asked for go to asked.
        /// </summary>
        private static LocalServer AppServer(ConcurrentBag<string> asked)
        {
            byte[] apps = Encoding.UTF8.GetBytes("{\"list\":[{\"name\":\"Maps\",\"packageName\":\"com.example.maps\",\"size\":10,\"downloadUrl\":\"/download/maps.apk\"}],\"start\":-1}");
            return new LocalServer(ctx =>
            {
                asked.Add(ctx.Request.Url.AbsolutePath);
                bool list = ctx.Request.Url.AbsolutePath == "/apklist";
                ctx.Response.StatusCode = list ? 200 : 404;
                ctx.Response.OutputStream.Write(apps, 0, list ? apps.Length : 0);
                ctx.Response.Close();
            });
        }

        [Fact]
        public void AndroidAppBackup_WhenNoAppIsExported_EndsFailedOnly()
        {
            ConnectiPhone();
            var asked = new ConcurrentBag<string>();
            using (var server = AppServer(asked))
            {
                ConnectAndroid("A1B2C3D4", server);
                var service = new AppDataTransferService();
                var completed = new List<bool>();
                service.CompleteEvent += completed.Add;

                service.BackupFromAndroidDevice(Path.Combine(_folder, "Backups"), "A1B2C3D4", new List<string>() { "com.example.maps" }, AppDataType.App);

                Assert.Contains("/download/maps.apk", asked);
                Assert.Equal(new[] { false }, completed.ToArray());
            }
        }

        [Fact]
        public void AndroidAppBackup_AfterAnAndroidToAndroidTransfer_AsksTheBackedUpPhone()
        {
            ConnectiPhone();
            var askedSource = new ConcurrentBag<string>();
            var askedBackedUp = new ConcurrentBag<string>();
            using (var source = AppServer(askedSource))
            using (var backedUp = AppServer(askedBackedUp))
            {
                ConnectAndroid("S0URCE01", source);
                ConnectAndroid("BACKUP02", backedUp);
                var service = ServiceLocator.Current.GetInstance<IAppDataTransfer>();

                // The source's app cannot be exported, so the transfer ends there.
                service.TransferAndroidToAndroidDevice("S0URCE01", "BACKUP02", new List<AppDownloadModel>() { new AppDownloadModel { bundleID = "com.example.maps" } });
                service.BackupFromAndroidDevice(Path.Combine(_folder, "Backups"), "BACKUP02", new List<string>() { "com.example.maps" }, AppDataType.App);

                Assert.Contains("/apklist", askedBackedUp);
            }
        }

        [Fact]
        public void AndroidToAndroidTransfer_RunAgain_CountsOnlyItsOwnFailedInstalls()
        {
            ConnectiPhone();
            byte[] apps = Encoding.UTF8.GetBytes("{\"list\":[{\"name\":\"Maps\",\"packageName\":\"com.example.maps\",\"size\":2,\"downloadUrl\":\"/maps.apk\"},"
                + "{\"name\":\"Notes\",\"packageName\":\"com.example.notes\",\"size\":2,\"downloadUrl\":\"/notes.apk\"}],\"start\":-1}");
            // The phone app lists and hands out both apps; the target installs Notes but not Maps.
            using (var server = new LocalServer(ctx =>
            {
                ctx.Request.InputStream.CopyTo(Stream.Null);
                byte[] body = ctx.Request.Url.AbsolutePath == "/apklist" ? apps : new byte[] { 80, 75 };
                ctx.Response.StatusCode = (ctx.Request.Headers["path"] ?? "").Contains("Maps") ? 500 : 200;
                ctx.Response.OutputStream.Write(body, 0, body.Length);
                ctx.Response.Close();
            }))
            {
                ConnectAndroid("S0URCE01", server);
                ConnectAndroid("TARGET02", server);
                var service = ServiceLocator.Current.GetInstance<IAppDataTransfer>();
                var completed = new List<bool>();
                var errors = new List<string>();
                service.CompleteEvent += completed.Add;
                service.ErrorEvent += (name, message) => errors.Add(name);

                service.TransferAndroidToAndroidDevice("S0URCE01", "TARGET02", new List<AppDownloadModel>() { new AppDownloadModel { bundleID = "com.example.maps" } });
                // Then both apps on the same service: one of the two installs.
                service.TransferAndroidToAndroidDevice("S0URCE01", "TARGET02", new List<AppDownloadModel>() { new AppDownloadModel { bundleID = "com.example.maps" }, new AppDownloadModel { bundleID = "com.example.notes" } });

                Assert.Equal(new[] { false, true }, completed.ToArray());
                Assert.Equal(new[] { "Maps.apk", "Maps.apk" }, errors.ToArray());
            }
        }
    }
}
