using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.BackupExecutor;
using calriVio.Core.ErrorCode;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesAPI;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.Service.BackupExecutor.Model;
using Claunia.PropertyList;
using Xunit;

namespace Tests.BackupExecutor
{
    /// <summary>
    /// The iOS backup executor (053) on the device the Apple device layer presents for a folder the
    /// test lays out; the device's backup service does not start there.
    /// </summary>
    public partial class CoreBackupExecutorTests : IDisposable
    {
        private const string Udid = "00008110-0011223344556677";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<OperationErrorCode> _errors = new List<OperationErrorCode>();
        private readonly List<BackupEventArgs> _completed = new List<BackupEventArgs>();
        private string Saves => Path.Combine(_folder, "Backups");

        public CoreBackupExecutorTests()
        {
            Directory.CreateDirectory(Path.Combine(_folder, "Media"));
            Directory.CreateDirectory(Saves);
            PropertyListParser.SaveAsXml(new NSDictionary
            {
                { "DeviceName", "Cid's iPhone" },
                { "ProductVersion", "17.1" },
                { "ProductType", "iPhone15,3" },
                { "UniqueDeviceID", Udid },
                { "SerialNumber", "G7QXJ1EFGH34" },
            }, new FileInfo(Path.Combine(_folder, "Device.plist")));
        }

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        private IPhone ConnectedPhone()
        {
            var iphone = new IPhone(Tests.AppleDevice.AppleDeviceTests.ConnectedDevices(_folder).Single(), FileSystemAccess.Afc, false);
            iphone.InitDeviceConnect();
            return iphone;
        }

        private BackupOrRestoreDevice Executor(BackupExcuteType type, string folder)
        {
            var executor = new BackupOrRestoreDevice(ConnectedPhone(), type, folder);
            executor.Error += _errors.Add;
            executor.Completed += _completed.Add;
            return executor;
        }

        [Fact]
        public void ABackup_SetsTheEarlierBackupAside_AndEndsWithTheServicesOwnErrorNumber()
        {
            string earlier = Path.Combine(Saves, Udid);
            Directory.CreateDirectory(earlier);
            File.WriteAllText(Path.Combine(earlier, "Info.plist"), "earlier");

            Executor(BackupExcuteType.ByService, Saves).Backup();

            Assert.Equal(new List<OperationErrorCode> { (OperationErrorCode)(-808) }, _errors);
            Assert.NotEmpty(_completed);
            Assert.All(_completed, c => Assert.False(c.Result));
            string setAside = Directory.GetDirectories(Saves).Single();
            Assert.StartsWith(Udid + "-" + DateTime.Now.ToString("yyyyMMdd"), Path.GetFileName(setAside));
            Assert.Equal("earlier", File.ReadAllText(Path.Combine(setAside, "Info.plist")));
        }

        [Fact]
        public void ABackupByTheOutsideProgram_IsReportedAsBackupFailed()
        {
            Executor(BackupExcuteType.ByEXE, Saves).Backup();

            Assert.Equal(new List<OperationErrorCode> { OperationErrorCode.BACKUP_FAILED }, _errors);
            Assert.All(_completed, c => Assert.False(c.Result));
            Assert.Equal(Path.Combine(Saves, Udid), _completed.Last().BackupPath);
        }

        [Fact]
        public void ARestore_AsksToPrepareOnlyWithoutAPassword_AndTakesTheBackupNamedByAManifestFolder()
        {
            string backup = Path.Combine(Saves, "5A5A5A5A");
            Directory.CreateDirectory(backup);
            File.WriteAllText(Path.Combine(backup, "Manifest.plist"), "");
            var prepared = new List<string>();

            BackupOrRestoreDevice restore = Executor(BackupExcuteType.Restore, backup);
            restore.PrepareRestore += prepared.Add;
            restore.Restore();
            BackupOrRestoreDevice withPassword = Executor(BackupExcuteType.Restore, backup);
            withPassword.PrepareRestore += prepared.Add;
            withPassword.Restore("secret");

            Assert.Equal(new[] { backup }, prepared.Select(Path.GetFullPath));
            Assert.Equal(new List<OperationErrorCode> { (OperationErrorCode)(-808), (OperationErrorCode)(-808) }, _errors);
            Assert.All(_completed, c => Assert.False(c.Result));
        }
    }
}
