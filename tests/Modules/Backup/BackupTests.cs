using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using Claunia.PropertyList;
using Tests.AppleDevice;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.Modules.Backup
{
    /// <summary>
    /// The backup module's job (AppTrans.Module.Backup TransferViewModel → calriVio.Service.iTunesBackup.AppDataTransfer): the service is put into backup mode and
    /// backs up the chosen apps of the iPhone that the Apple device layer presents for a folder. The
    /// device's backup service is not rebuilt, so the app data backup ends in the code's own error.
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
    }
}
