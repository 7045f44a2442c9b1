using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.Service.AppQuery;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using Claunia.PropertyList;
using Prism.Ioc;
using Tests.AppDataTransfer;
using Tests.AppleDevice;
using Tests.BackupDecryption;
using Tests.iOSDb;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.Modules.Restore
{
    /// <summary>
    /// The restore module's job: an iTunes backup's app data restored to the connected iPhone, as
    /// its transfer screen (RestoreTransferViewModel) asks the transfer service (calriVio.Service.iTunesBackup.AppDataTransfer) for it, with
    /// the query key that its app list got from the app query (calriVio.Service.AppQuery). The iPhone's backup service is
    /// not rebuilt, so the restore ends failed.
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class RestoreToiPhoneTests : IDisposable
    {
        private const string Diary = "com.example.diary";
        private const string Notes = "com.example.notes";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// The folder iPhone connected, and the program's container (stubs/Prism) with the services
        /// registered as the start registers them.
        /// </summary>
        private (IContainerProvider provider, string devPtr) Connect()
        {
            var values = new NSDictionary
            {
                { "DeviceName", "Ann's iPhone" }, { "ProductVersion", "15.4.1" }, { "ProductType", "iPhone14,2" },
                { "UniqueDeviceID", "00008110-001A2B3C4D5E6F70" }, { "SerialNumber", "F2LXQ" },
            };
            FolderDevice.Write(_folder, values);
            var (monitor, devPtr) = FolderDevice.Connect(_folder);
            var registry = FolderDevice.Container(monitor);
            return ((IContainerProvider)registry, devPtr);
        }

        /// <summary>The transfer service as registered, with the steps and results it reports.</summary>
        private static (IAppDataTransfer transfer, List<TransferStepEnums> steps, List<bool> completed) Transfer(IContainerProvider provider)
        {
            var transfer = provider.Resolve<IAppDataTransfer>();
            var steps = new List<TransferStepEnums>();
            var completed = new List<bool>();
            transfer.StepEvent += steps.Add;
            transfer.CompleteEvent += completed.Add;
            return (transfer, steps, completed);
        }

        /// <summary>
        /// The app data restored as the transfer screen starts it; the steps and results it reports.
        /// </summary>
        private static (TransferStepEnums[] steps, List<bool> completed) Restore(IContainerProvider provider, string queryKey, string devPtr)
        {
            var (transfer, steps, completed) = Transfer(provider);
            transfer.RestoreiTunesByQueryKey(new List<string>(), new List<string> { Diary }, queryKey, devPtr, AppDataType.AppData);
            return (steps.Distinct().ToArray(), completed);
        }

        [Fact]
        public void AniTunesBackupsAppData_GoesThroughTheStepsTheRestoreScreenLists()
        {
            var (provider, devPtr) = Connect();
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddFile("AppDomain-" + Diary, "Documents/diary.db", new byte[] { 1, 2, 3 });
                string queryKey = provider.Resolve<IQueryApp>().GetAppList(backup.Path, false).queryKey;

                var (steps, completed) = Restore(provider, queryKey, devPtr);

                AssertRestoredToTheDevice(steps, completed);
            }
        }

        [Fact]
        public void AnEncryptedBackup_IsOpenedWithThePasswordTheUnlockDialogTakes_AndItsAppDataGoesToTheDevice()
        {
            var (provider, devPtr) = Connect();
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddFile("AppDomain-" + Diary, "Documents/diary.db", new byte[] { 1, 2, 3 });
                DecriptionAbove4Tests.Encrypt(backup.Path);
                var queryApp = provider.Resolve<IQueryApp>();

                // The backup list opens the backup as the unlock dialog answers: the dialog checks
                // each password typed, stays open on a wrong one and closes with the right one.
                var typed = new List<(string, bool)>();
                string queryKey = queryApp.GetEncryptBackupQueryKey(backup.Path, check =>
                    new[] { "wrong", DecriptionAbove4Tests.Password }.Any(p => { bool taken = check(p); typed.Add((p, taken)); return taken; }));

                Assert.Equal(new[] { ("wrong", false), (DecriptionAbove4Tests.Password, true) }, typed);
                // The device's restore is handed the backup's password.
                Assert.Equal(DecriptionAbove4Tests.Password, queryApp.GetBackupEncryptKey(queryKey));
                // The restore reads the app's files from the decrypted manifest and goes on to the device.
                var (steps, completed) = Restore(provider, queryKey, devPtr);
                AssertRestoredToTheDevice(steps, completed);
            }
        }

        /// <summary>
        /// An AppTrans backup of one app with its data, as calriVio.Service.iTunesBackup.AppDataTransfer writes it: its Info.plist and the
        /// app's package. It is opened as the AppTrans backup list opens it, and its apps are listed.
        /// </summary>
        private string AppTransBackup(IContainerProvider provider)
        {
            string folder = Path.Combine(_folder, "backup");
            Directory.CreateDirectory(folder);
            var app = new NSDictionary { { "name", "Notes" }, { "fileName", Path.GetFileName(InstallAppToiOSTests.AppTransPackage(folder)) } };
            var info = new NSDictionary { { Notes, app }, { "Backup Type", 204 } };
            PropertyListParser.SaveAsBinary(info, new FileInfo(Path.Combine(folder, "Info.plist")));
            var queryApp = provider.Resolve<IQueryApp>();
            string queryKey = queryApp.GetEncryptBackupQueryKey(folder, null);
            Assert.Single(queryApp.GetAppListByQueryKey(queryKey));
            return queryKey;
        }

        [Fact]
        public void AnAppTransBackupsData_ThatTheDeviceRefuses_EndsFailed()
        {
            var (provider, devPtr) = Connect();
            string queryKey = AppTransBackup(provider);
            var (transfer, steps, completed) = Transfer(provider);

            // A data-only backup (RestoreTransferViewModel).
            transfer.RestoreAppTransNoApp(new List<string>(), new List<string> { Notes }, queryKey, devPtr, AppDataType.AppData);

            // The device's backup service reports its refusal (as Error, then Completed); no success follows.
            Assert.Contains(TransferStepEnums.RestoreAppData, steps);
            Assert.NotEmpty(completed);
            Assert.DoesNotContain(true, completed);
        }

        [Fact]
        public void AfterEveryInstallFailed_ALaterDataRestoreStillRestoresTheData()
        {
            var (provider, devPtr) = Connect();
            string queryKey = AppTransBackup(provider);
            var (transfer, steps, completed) = Transfer(provider);
            var apps = new List<string> { Notes };

            // The app and its data: the device's installer refuses the app, so the run ends there.
            transfer.RestoreAppTransPackge(apps, apps, queryKey, devPtr, AppDataType.All);
            Assert.Equal(new[] { false }, completed);
            Assert.DoesNotContain(TransferStepEnums.RestoreAppData, steps);

            // The same backup's data alone, on the same service.
            completed.Clear();
            transfer.RestoreAppTransPackge(new List<string>(), apps, queryKey, devPtr, AppDataType.AppData);
            Assert.Contains(TransferStepEnums.RestoreAppData, steps);
            Assert.NotEmpty(completed);
        }

        /// <summary>
        /// No app to install: the download and install steps pass, and the data goes to the
        /// device's restore, whose failure ends the run.
        /// </summary>
        private static void AssertRestoredToTheDevice(TransferStepEnums[] steps, List<bool> completed)
        {
            Assert.Equal(new[] { TransferStepEnums.Downloading, TransferStepEnums.Installing, TransferStepEnums.RestoreAppData, TransferStepEnums.FinishedStep }, steps);
            Assert.NotEmpty(completed);
            Assert.DoesNotContain(true, completed);
        }
    }
}
