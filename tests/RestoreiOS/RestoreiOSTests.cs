using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using calriVio.Core.ErrorCode;
using calriVio.Core.iTunesAPI;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities.PTApplication;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.RestoreiOS;
using PhoneTrans.RestoreiOS.Enum;
using Shared.BasicData;
using Tests.iOSDb;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// PhoneTrans.RestoreiOS's restores to the folder iPhone of the device layer (same class as the other device
    /// tests: the device manager and the device folder are one for the process). The device's backup
    /// service does not start there (-808).
    /// </summary>
    public partial class AppleDeviceTests
    {
        private void StartDeviceManager()
        {
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            var connected = new BlockingCollection<string>();
            Action<ConnectedDeviceType, string> onConnected = (type, id) => connected.Add(id);
            DeviceManager.Instance.ConnectedEvent += onConnected;
            DeviceManager.Instance.InitializeDevceiConnection(IntPtr.Zero);
            Assert.True(connected.TryTake(out string udid, 10000));
            Assert.Equal(Udid, udid);
            DeviceManager.Instance.ConnectedEvent -= onConnected;
        }

        [Fact]
        public void ABackupHandedToTheiPhone_AfterItsPhotoLibraryIsSaved_IsPreparedForIt_AndEndsInTheDevicesError()
        {
            using (var backup = new BackupFolder("16.4"))
            {
                File.WriteAllText(Path.Combine(backup.Path, "Manifest.plist"), "");
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");
                backup.AddFile("HomeDomain", "Library/Preferences/com.apple.springboard.plist");
                backup.AddFile("HomeDomain", "Library/Preferences/com.apple.remindd.plist");
                backup.AddFile("AppDomain-com.example.game", "Documents/save.dat");
                backup.AddFile("AppDomain-com.apple.mobilesafari", "Library/Safari/Bookmarks.db");
                StartDeviceManager();
                try
                {
                    var restore = new RestoreiOSFromBackup(Udid);
                    var steps = new List<RestoreStepEnum>();
                    var errors = new List<OperationErrorCode>();
                    var progress = new List<double>();
                    var done = new BlockingCollection<bool>();
                    restore.RestoreStep += s => steps.Add(s.RestoreStep);
                    restore.RestoreError += errors.Add;
                    restore.RestoreProgress += progress.Add;
                    restore.RestoreComplete += done.Add;

                    restore.RestoreBackup(backup.Path, true);

                    Assert.True(done.TryTake(out bool result, 10000));
                    Assert.False(result);
                    Assert.Equal(new[] { RestoreStepEnum.BackupTargetDeviceMedia, RestoreStepEnum.RestoreBackup }, steps.ToArray());
                    // The device's photo (its whole photo library) is saved first: the first 15 of the bar.
                    Assert.Equal(15, progress.Single(), 6);
                    Assert.Equal(new[] { (OperationErrorCode)(-808) }, errors.ToArray());
                    // The prepare step keeps the system's files and drops the apps' and the
                    // preferences that a restore would bring back.
                    var left = new List<string>();
                    using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(backup.Path, "Manifest.db")))
                    using (var command = new SQLiteCommand("SELECT domain || '/' || relativePath FROM Files ORDER BY 1", connection))
                    {
                        connection.Open();
                        using (var reader = command.ExecuteReader())
                            while (reader.Read())
                                left.Add(reader.GetString(0));
                    }
                    Assert.Equal(new[] { "AppDomain-com.apple.mobilesafari/Library/Safari/Bookmarks.db", "HomeDomain/Library/Preferences/com.apple.remindd.plist", "HomeDomain/Library/SMS/sms.db" }, left);
                }
                finally
                {
                    DeviceManager.Instance.ReleaseMonitor();
                }
            }
        }

        [Fact]
        public void UniversalData_IsConvertedForTheBackup_ThenTheiPhonesBackupEndsInItsError()
        {
            var chat = new UniversalMessage { numbers = { new Numbers { number = "+15550101" } } };
            chat.Chat.Add(new ChatModel { Id = 1, Time = 1700000000000, Text = "Hi", IsSend = 1 });
            var calls = new UniversalCallHistory { Name = "Ann", PhoneNumber = "+15550101" };
            calls.History.Add(new HistoryModel { Number = "+15550101", Time = 1700000000000, Duration = 65 });
            StartDeviceManager();
            ResultDataManager.ClearRecord();
            try
            {
                var restore = new RestoreiOSData(TransferDataType.Android, Udid, false);
                var steps = new List<RestoreStepEnum>();
                var errors = new List<OperationErrorCode>();
                var done = new BlockingCollection<bool>();
                restore.RestoreStep += s => steps.Add(s.RestoreStep);
                restore.RestoreError += errors.Add;
                restore.RestoreComplete += done.Add;

                restore.Restore(new Dictionary<MenuItemCategory, List<object>>
                {
                    { MenuItemCategory.SMS, new List<object> { chat } },
                    { MenuItemCategory.CallHistory, new List<object> { calls } },
                });

                Assert.True(done.TryTake(out bool result, 10000));
                Assert.False(result);
                Assert.Equal(2, ResultDataManager.TotalCount);
                Assert.Equal(new[] { RestoreStepEnum.AnalysisData, RestoreStepEnum.BackupTargetDevice }, steps.ToArray());
                Assert.Equal(new[] { (OperationErrorCode)(-808) }, errors.ToArray());
            }
            finally
            {
                DeviceManager.Instance.ReleaseMonitor();
                ResultDataManager.ClearRecord();
            }
        }

        [Fact]
        public void ACloneFromTheSourcesOwnBackup_ThatEndsInTheDevicesError_KeepsThatBackup()
        {
            using (var backup = new BackupFolder("16.4"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db", new byte[] { 1 });
                StartDeviceManager();
                try
                {
                    // Source and target on the same version: the clone restores the source's
                    // backup as it is.
                    var restore = new RestoreiOSData(TransferDataType.IOS, Udid, Udid, true, "");
                    var done = new BlockingCollection<bool>();
                    restore.RestoreComplete += done.Add;

                    restore.Restore(new Dictionary<MenuItemCategory, List<object>>(), backup.Path, backup.Path, null, "no query");

                    Assert.True(done.TryTake(out bool result, 10000));
                    Assert.False(result);
                    // The clean-up runs on another thread: give it time.
                    System.Threading.Thread.Sleep(1000);
                    Assert.True(File.Exists(Path.Combine(backup.Path, "Info.plist")));
                }
                finally
                {
                    DeviceManager.Instance.ReleaseMonitor();
                }
            }
        }
    }
}
