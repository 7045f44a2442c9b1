using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using calriVio.Core.BackupExecutor;
using calriVio.Core.BackupExecutor.Signle;
using calriVio.Core.BackupExecutor.Signle.Category;
using calriVio.Core.ErrorCode;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iTunesAPI;
using calriVio.Service.BackupExecutor.Enum;
using calriVio.DeviceConnectionManage;
using calriVio.Service.BackupExecutor.Model;
using calriVio.Utilities.Backup;
using calriVio.Utilities.ZIP;
using Claunia.PropertyList;
using PhoneTrans.Enums.Backup;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using Xunit;

namespace Tests.BackupExecutor
{
    /// <summary>
    /// The iOS backup executor (calriVio.Core.BackupExecutor) and the export to the PC (calriVio.MobileExport) on the device the Apple device
    /// layer presents for a folder the test lays out; the device's backup service does not start there.
    /// </summary>
    [Collection(AppleDevice.AppleDeviceTests.Name)]
    public partial class BackupExecutorTests : IDisposable
    {
        private const string Udid = "00008110-0011223344556677";
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<OperationErrorCode> _errors = new List<OperationErrorCode>();
        private readonly List<BackupEventArgs> _completed = new List<BackupEventArgs>();
        private bool _managerStarted;
        private string Saves => Path.Combine(_folder, "Backups");

        public BackupExecutorTests()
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
            if (_managerStarted)
                DeviceManager.Instance.ReleaseMonitor();
            AppleMobileDeviceAPI.DeviceFolder = null;
            Directory.Delete(_folder, true);
        }

        private byte[] DeviceFile(string path, int length)
        {
            byte[] content = Enumerable.Range(0, length).Select(i => (byte)(i * 13)).ToArray();
            string local = Path.Combine(_folder, "Media", path.Replace('/', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(local));
            File.WriteAllBytes(local, content);
            return content;
        }

        /// <summary>The device manager as the shell starts it, once it reports the folder's iPhone.</summary>
        private void StartDeviceManager()
        {
            var connected = new ManualResetEventSlim();
            Action<calriVio.DeviceConnectionManage.Enum.ConnectedDeviceType, string> onConnected = (type, id) => connected.Set();
            DeviceManager.Instance.ConnectedEvent += onConnected;
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            DeviceManager.Instance.InitializeDevceiConnection(IntPtr.Zero);
            _managerStarted = true;
            Assert.True(connected.Wait(10000));
            DeviceManager.Instance.ConnectedEvent -= onConnected;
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
    
        [Fact]
        public void ASingleCategoryBackup_PacksContactsAndTheDevicesMusic_WhichReadBackFromIt()
        {
            byte[] song = DeviceFile("iTunes_Control/Music/F03/QWER.mp3", 5000);
            StartDeviceManager();
            var contact = new UniversalContact { FirstName = "Dee", LastName = "Ray" };
            var music = new UniversalMusic { FileName = "Blue.mp3", PathInDevice = "/iTunes_Control/Music/F03/QWER.mp3", Size = song.Length };
            var backup = new BackupSignleCategory(Udid);
            backup.BackupCompleted += _completed.Add;

            backup.StartBackup(new Dictionary<MenuItemCategory, List<object>>
            {
                { MenuItemCategory.Contact, new List<object> { contact } },
                { MenuItemCategory.Audio, new List<object> { music } },
            }, Saves);

            BackupEventArgs packed = _completed.Single();
            Assert.True(packed.Result);
            string unpacked = Path.Combine(_folder, "Unpacked");
            new FolderToPackTool().Extration(packed.BackupPath, unpacked);
            var cancel = new CancellationTokenSource();
            var contacts = backup.GetSignleService(MenuItemCategory.Contact).Query(MenuItemCategory.Contact, unpacked, cancel);
            var songs = backup.GetSignleService(MenuItemCategory.Audio).Query(MenuItemCategory.Audio, unpacked, cancel);
            Assert.Equal("Dee Ray", contacts.Cast<UniversalContact>().Select(c => c.FirstName + " " + c.LastName).Single());
            Assert.Equal(song, File.ReadAllBytes(songs.Cast<UniversalMusic>().Single().Path));
            Assert.Equal(BackupEnum.SingleData, BackupTool.GetBackupType(unpacked));
        }

        [Fact]
        public void ASingleCategoryFile_ReadsBackTheDevicesOwnRecords_ButNoOtherType()
        {
            var chat = new calriVio.Core.Backup.Model.SMSChatModel();
            chat.MsgModelList.Add(new calriVio.Core.Backup.Model.MessageModel { MsgText = "Hi", AttachmentInfoDic = new Dictionary<string, object> { { "Height", 2.5 } } });
            Base contacts = new BackupSignleCategory(Udid).GetSignleService(MenuItemCategory.Contact);
            Func<object, List<object>> saveAndRead = original =>
            {
                contacts.Data = new List<object> { new UniversalContact { FirstName = "Dee", RiginalDataSerialized = original } };
                Assert.True(contacts.Backup(MenuItemCategory.Contact, _folder, Udid));
                return contacts.Query(MenuItemCategory.Contact, _folder, new CancellationTokenSource());
            };

            var read = (calriVio.Core.Backup.Model.SMSChatModel)((UniversalContact)saveAndRead(chat).Single()).RiginalDataSerialized;
            Assert.Equal(2.5, read.MsgModelList.Single().AttachmentInfoDic["Height"]);
            Assert.Null(saveAndRead(new Version(1, 2)));
        }

        [Fact]
        public void ASingleCategoryBackup_InWhichAnEarlierCategoryFails_IsNotPacked_ThoughTheLastOneSucceeds()
        {
            StartDeviceManager();
            var backup = new BackupSignleCategory(Udid);
            backup.BackupCompleted += _completed.Add;

            backup.StartBackup(new Dictionary<MenuItemCategory, List<object>>
            {
                { MenuItemCategory.ItunesU, new List<object> { new UniversalMusic { FileName = "Talk.mp3", PathInDevice = "/iTunes_Control/Music/F01/TALK.mp3" } } },
                { MenuItemCategory.Contact, new List<object> { new UniversalContact { FirstName = "Dee", LastName = "Ray" } } },
            }, Saves);

            Assert.False(_completed.Single().Result);
            Assert.Empty(Directory.GetFiles(Saves));
        }

        [Fact]
        public void ASingleCategoryBackup_OfADeviceNotConnected_OrWithNothingPicked_EndsUnsuccessfully()
        {
            var errors = new List<OperationErrorCode>();
            StartDeviceManager();
            foreach (var backup in new[] { new BackupSignleCategory("absent"), new BackupSignleCategory(Udid) })
            {
                backup.BackupError += errors.Add;
                backup.BackupCompleted += _completed.Add;
                backup.StartBackup(new Dictionary<MenuItemCategory, List<object>>(), Saves);
            }

            Assert.Equal(new List<OperationErrorCode> { OperationErrorCode.BACKUP_CREATE_INFO_FAILED, OperationErrorCode.NO_DATA_TO_BACKUP }, errors);
            Assert.Equal(2, _completed.Count(c => !c.Result));
            Assert.Empty(Directory.GetFiles(Saves));
        }
    }
}
