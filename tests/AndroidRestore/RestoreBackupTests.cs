using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Restore.Restore;
using calriVio.AndroidCore.Restore.Transfer;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.Utilities.PTApplication;
using Core.AndroidConnect;
using Google.Protobuf;
using Google.Protobuf.Collections;
using PhoneTrans.Enums.DeviceData;
using Tests.Internet;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// calriVio.AndroidCore.Restore's restore of an Android backup folder to the phone app, found through calriVio.DeviceConnectionManage's device
    /// manager (same class as the other device-manager tests: the manager is one for the process).
    /// The phone app and its connection are not rebuilt: a local server stands for the app, and the
    /// connection layer's own connected notice carries its address, as it does once the app answers.
    /// </summary>
    public partial class AppleDeviceTests
    {
        private class PhoneAppRequest
        {
            public string Path;
            public string FilePath;
            public string Merge;
            public byte[] Body;
        }

        private static LocalServer PhoneApp(BlockingCollection<PhoneAppRequest> requests)
        {
            return new LocalServer(ctx =>
            {
                var body = new MemoryStream();
                ctx.Request.InputStream.CopyTo(body);
                requests.Add(new PhoneAppRequest { Path = ctx.Request.Url.AbsolutePath, FilePath = WebUtility.UrlDecode(ctx.Request.Headers["path"]), Merge = ctx.Request.Headers["merge"], Body = body.ToArray() });
                ctx.Response.StatusCode = 200;
                ctx.Response.Close();
            });
        }

        /// <summary>Starts the device manager and reports a phone whose app answers at address.</summary>
        private static void ConnectAndroidPhone(string serialNumber, string address)
        {
            DeviceManager manager = DeviceManager.Instance;
            var androidFailures = new BlockingCollection<DeviceConnectFailedEnum>();
            Action<ConnectedDeviceType, object> onFailed = (type, e) =>
            {
                if (type == ConnectedDeviceType.Android)
                    androidFailures.Add(((calriVio.DeviceInfrastructure.Events.ErrorEventArgs)e).DeviceConnectFailedEnum);
            };
            manager.ConnectFailedEvent += onFailed;
            manager.InitializeDevceiConnection(IntPtr.Zero);
            // The USB monitor stops here (the phone app's package is not shipped), its handlers set.
            Assert.True(androidFailures.TryTake(out _, 10000));
            manager.ConnectFailedEvent -= onFailed;
            DeviceConnection.Instance.OnDeviceConnected(new ARDeviceInfo { SerialNumber = serialNumber, IPAddressPort = address });
        }

        private string AndroidBackup(int contacts)
        {
            string backup = Path.Combine(_folder, "AndroidBackup");
            Directory.CreateDirectory(Path.Combine(backup, "Card", "Musics"));
            File.WriteAllBytes(Path.Combine(backup, "Card", "Musics", "song.mp3"), _photo.Take(1000).ToArray());
            File.WriteAllBytes(Path.Combine(backup, "Audio.list"), new SELLEVEXDevice { Audio = { new SELLEVEXMedia { MPath = "Card/Musics/song.mp3" } } }.ToByteArray());
            var list = new SELLEVEXDevice();
            list.Contact.Add(Enumerable.Range(1, contacts).Select(i => new SELLEVEXContact { CFullName = new SELLEVEXLabelValue { Value = "Contact " + i } }));
            File.WriteAllBytes(Path.Combine(backup, "Contact.list"), list.ToByteArray());
            return backup;
        }

        [Fact]
        public void AnAndroidBackup_IsRestoredToThePhoneApp_WithinTheTrialCap()
        {
            var requests = new BlockingCollection<PhoneAppRequest>();
            string backup = AndroidBackup(12);
            ResultDataManager.ClearRecord();
            using (var server = PhoneApp(requests))
            {
                ConnectAndroidPhone("R5CT10ABCDE", server.Address.Substring("http://".Length));
                try
                {
                    var restore = new RestoreBackup("R5CT10ABCDE", true, backup);
                    bool? completed = null;
                    restore.TransferCompleteEvent += ok => completed = ok;

                    restore.StartRestore(MenuItemCategory.DATA_TYPE_CONTACT | MenuItemCategory.DATA_TYPE_VOICE_MEMO);

                    Assert.True(completed);
                    var sent = requests.ToArray();
                    Assert.Equal(new[] { "/restore/file", "/restore/contact" }, sent.Select(r => r.Path));
                    Assert.Equal("song.mp3", sent[0].FilePath);
                    Assert.Equal(_photo.Take(1000), sent[0].Body);
                    Assert.Equal("Contact.list", sent[1].FilePath);
                    Assert.All(sent, r => Assert.Equal("true", r.Merge));
                    // An unregistered copy sends the first ten contacts of twelve.
                    var contacts = SELLEVEXDevice.Parser.ParseFrom(sent[1].Body).Contact;
                    Assert.Equal(Enumerable.Range(1, ApplicationTool._limitCount).Select(i => "Contact " + i), contacts.Select(c => c.CFullName.Value));
                    Assert.Equal(1, ResultDataManager.TotalCount);
                    Assert.Equal(1 + ApplicationTool._limitCount, ResultDataManager.SuccessCount);
                }
                finally
                {
                    DeviceManager.Instance.DisConnectDevice("R5CT10ABCDE");
                    ResultDataManager.ClearRecord();
                }
            }
        }

        [Fact]
        public void ASecondRestoreOnTheSameInstance_ReadsTheBackupOnce()
        {
            string backup = AndroidBackup(2);
            ConnectAndroidPhone("R5CT10KLMNO", "127.0.0.1:" + LocalServer.FreePort());
            try
            {
                var restore = new RestoreBackup("R5CT10KLMNO", false, backup);
                restore.StartRestore(MenuItemCategory.DATA_TYPE_VOICE_MEMO);
                ResultDataManager.ClearRecord();
                restore.StartRestore(MenuItemCategory.DATA_TYPE_VOICE_MEMO);
                Assert.Equal(1, ResultDataManager.TotalCount);
            }
            finally
            {
                DeviceManager.Instance.DisConnectDevice("R5CT10KLMNO");
                ResultDataManager.ClearRecord();
            }
        }

        [Fact]
        public void WhenThePhoneAppDoesNotAnswer_NothingCountsAsRestored_AndEachContactIsRecordedAsFailed()
        {
            string backup = AndroidBackup(2);
            string nobody = "127.0.0.1:" + LocalServer.FreePort();
            ResultDataManager.ClearRecord();
            ConnectAndroidPhone("R5CT10FGHIJ", nobody);
            try
            {
                var restore = new RestoreBackup("R5CT10FGHIJ", false, backup);
                restore.StartRestore(MenuItemCategory.DATA_TYPE_CONTACT | MenuItemCategory.DATA_TYPE_VOICE_MEMO);
                Assert.Equal(1, ResultDataManager.TotalCount);
                Assert.Equal(0, ResultDataManager.SuccessCount);

                var import = new ImportContact();
                import.StartImport(nobody, false, SELLEVEXDevice.Parser.ParseFrom(File.ReadAllBytes(Path.Combine(backup, "Contact.list"))).Contact);
                Assert.Equal(0, import.SuccessCount);
                Assert.Equal(new[] { "Contact 1", "Contact 2" }, ResultDataManager.Instance.ResultList.Select(r => ((SELLEVEXLabelValue)r.TransferItem).Value));

                int error = 0;
                var missing = new RestoreBackup("R5CT10FGHIJ", false, Path.Combine(backup, "gone"));
                missing.TransferErrorEvent += code => error = code;
                missing.StartRestore();
                Assert.Equal(1001, error);
            }
            finally
            {
                DeviceManager.Instance.DisConnectDevice("R5CT10FGHIJ");
                ResultDataManager.ClearRecord();
            }
        }
    }
}
