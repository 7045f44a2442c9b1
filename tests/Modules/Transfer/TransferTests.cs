using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AppTrans.Interactive.Enums.Backup;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.MobileDeviceMonitor;
using Claunia.PropertyList;
using Prism.Ioc;
using Tests.AppleDevice;
using Xunit;
using AppleMobileDeviceAPI = calriVio.Core.iTunesAPI.AppleMobileDeviceAPI;

namespace Tests.Modules.Transfer
{
    /// <summary>
    /// The transfer module's jobs (AppTrans.Module.Transfer) as its transfer screens ask the app data service (calriVio.Service.iTunesBackup.AppDataTransfer) for
    /// them: an app's data from an iPhone to an iPhone (AppTransferViewModel), and to the computer
    /// (ToPC.TransferViewModel). The screens' view models hold WPF types, which Mono cannot load, so
    /// the service is called as they call it. The iPhone's backup service is not rebuilt: both runs
    /// stop at the device backup, in the code's own failure path.
    /// </summary>
    [Collection(AppleDeviceTests.Name)]
    public class TransferTests : IDisposable
    {
        private const string Notes = "com.example.notes";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly AppDataTransferService _service;
        private readonly string _devPtr;
        private readonly List<TransferStepEnums> _steps = new List<TransferStepEnums>();
        private readonly ManualResetEventSlim _ended = new ManualResetEventSlim();

        public TransferTests()
        {
            var values = new NSDictionary
            {
                { "DeviceName", "Cy's iPhone" }, { "ProductVersion", "16.4" }, { "BuildVersion", "20E247" },
                { "ProductType", "iPhone14,5" }, { "UniqueDeviceID", "00008101-000A1B2C3D4E5F61" }, { "SerialNumber", "H1QWE2" },
            };
            FolderDevice.Write(Path.Combine(_folder, "device"), values);
            var (monitor, devPtr) = FolderDevice.Connect(Path.Combine(_folder, "device"));
            _devPtr = devPtr;
            // The program's container (stubs/Prism) with the services registered as the start registers them.
            var registry = FolderDevice.Container(monitor);
            _service = (AppDataTransferService)((IContainerProvider)registry).Resolve<IAppDataTransfer>();
            _service.StepEvent += _steps.Add;
        }

        public void Dispose()
        {
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        [Fact]
        public void AnAppsDataFromiPhoneToiPhone_StartsWithTheSourceBackup()
        {
            var completed = new List<bool>();
            _service.CompleteEvent += ok => { completed.Add(ok); _ended.Set(); };

            _service.TrasferiOSToiOSDevice(_devPtr, _devPtr, new List<PackageModel> { new PackageModel { IndentifyName = Notes } }, AppDataType.AppData);

            Assert.True(_ended.Wait(20000));
            // Data only: no app is downloaded or installed; the source backup (announced twice: the
            // screen skips a repeated step) does not start.
            Assert.Equal(new[] { TransferStepEnums.BackupDevice }, _steps.Distinct().ToArray());
            Assert.False(completed[0]);
        }

        [Fact]
        public void AnAppFromiPhoneToiPhone_WhoseDownloadFails_EndsFailed()
        {
            // The app is on the source phone, not on the target; the store gives no download.
            Directory.CreateDirectory(Path.Combine(_folder, "device", "Apps", Notes));
            var completed = new List<bool>();
            _service.CompleteEvent += completed.Add;

            _service.TrasferiOSToiOSDevice(_devPtr, _devPtr, new List<PackageModel> { new PackageModel { IndentifyName = Notes } }, AppDataType.App);

            Assert.Equal(new[] { false }, completed);
        }

        [Fact]
        public void AnAppsDataToTheComputer_BacksUpTheiPhoneForIt_AndReportsTheDevicesFailure()
        {
            var codes = new List<int>();
            var errors = new List<string>();
            _service.TransferBackupOrRestoreHandle += (code, message) => codes.Add(code);
            _service.ErrorEvent += (name, message) => { errors.Add(name); _ended.Set(); };
            string target = Path.Combine(_folder, "export");
            Directory.CreateDirectory(target);
            string usersFile = Path.Combine(target, "taxes.pdf");
            File.WriteAllText(usersFile, "mine");

            _service.SetBackupOrToPC(false);
            _service.BackupFromiOSDevice(target, _devPtr, new List<string> { Notes }, AppDataType.AppData);

            Assert.True(_ended.Wait(20000));
            Assert.Equal(new[] { TransferStepEnums.DecryptData }, _steps.ToArray());
            Assert.Equal(new[] { "H1QWE2" }, errors);
            Assert.Equal(new[] { -808 }, codes);
            // The folder the user chose is not the run's to clear.
            Assert.True(File.Exists(usersFile));
        }
    }
}
