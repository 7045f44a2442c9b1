using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.iTunesAPI;
using calriVio.DeviceConnectionManage;
using calriVio.DeviceConnectionManage.Enum;
using calriVio.Utilities.PTApplication;
using Google.Protobuf;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission;
using Shared.BasicData;
using Xunit;

namespace Tests.AppleDevice
{
    /// <summary>
    /// PhoneTrans.Transmission's transfers as the adapter routes them: to an Android phone through its app (a local
    /// server, as in RestoreBackupTests) and to the folder iPhone of the device layer (same class:
    /// the device manager and the device folder are one for the process).
    /// </summary>
    public partial class AppleDeviceTests
    {
        private static bool Transfer(TransmissionAdapter adapter, Dictionary<MenuItemCategory, List<object>> data)
        {
            var done = new BlockingCollection<bool>();
            adapter.TransferCompleteEvent += ok => done.Add(ok);
            adapter.StartTransmission(data);
            Assert.True(done.TryTake(out bool result, 30000));
            return result;
        }

        [Fact]
        public void ContactsAndMessages_GoToTheAndroidPhoneApp_AsItsRecords()
        {
            var requests = new BlockingCollection<PhoneAppRequest>();
            var contacts = new List<object> { new UniversalContact { FullName = "Ann Lee", PhoneNumbers = { new PhoneNumber { Label = "mobile", Value = "555 0101" } } }, new UniversalContact { FullName = "Bo Chen" } };
            var chat = new UniversalMessage { Snipped = "See you", numbers = { new Numbers { number = "+15550101" } } };
            chat.Chat.Add(new ChatModel { Id = 1, ThreadId = 4, Time = 1700000000000, Text = "See you", SmsType = 2 });
            using (var server = PhoneApp(requests))
            {
                ConnectAndroidPhone("R5CT20ABCDE", server.Address.Substring("http://".Length));
                try
                {
                    var adapter = new TransmissionAdapter("R5CT20ABCDE", TransferDataType.iOS, TransferDataType.Android);

                    Assert.True(Transfer(adapter, new Dictionary<MenuItemCategory, List<object>> { { MenuItemCategory.Contact, contacts }, { MenuItemCategory.Message, new List<object> { chat } } }));

                    var sent = requests.ToDictionary(r => r.Path);
                    var device = SELLEVEXDevice.Parser.ParseFrom(sent["/restore/contact"].Body);
                    Assert.Equal(new[] { "Ann Lee", "Bo Chen" }, device.Contact.Select(c => c.CFullName.Value));
                    Assert.Equal("555 0101", device.Contact[0].CPhoneNumber.Single().Value);
                    var sms = SELLEVEXDevice.Parser.ParseFrom(sent["/restore/message"].Body).SmsChat.Single();
                    Assert.Equal("+15550101", sms.ChatPhone.Single().PhoneName);
                    Assert.Equal("See you", sms.SmsMessage.Single().MName);
                    Assert.Equal("true", sent["/restore/message"].Merge);
                }
                finally
                {
                    DeviceManager.Instance.DisConnectDevice("R5CT20ABCDE");
                }
            }
        }

        [Fact]
        public void ToTheiPhone_FilesAreCopiedToItsStorage_WhileContactsStopAtItsSyncService()
        {
            string document = Path.Combine(_folder, "notes.txt");
            File.WriteAllText(document, "shopping list");
            var contacts = Enumerable.Range(1, 12).Select(i => (object)new UniversalContact { FirstName = "Contact " + i }).ToList();
            AppleMobileDeviceAPI.DeviceFolder = _folder;
            DeviceManager manager = DeviceManager.Instance;
            var connected = new BlockingCollection<string>();
            Action<ConnectedDeviceType, string> onConnected = (type, id) => connected.Add(id);
            manager.ConnectedEvent += onConnected;
            ResultDataManager.ClearRecord();
            try
            {
                manager.InitializeDevceiConnection(IntPtr.Zero);
                Assert.True(connected.TryTake(out string udid, 10000));
                var adapter = new TransmissionAdapter(udid, TransferDataType.Android, TransferDataType.iOS);

                bool ok = Transfer(adapter, new Dictionary<MenuItemCategory, List<object>>
                {
                    { MenuItemCategory.Contact, contacts },
                    { MenuItemCategory.FileSystem, new List<object> { new UniversalSystemFile { Path = document, FileName = "notes.txt", Size = 13 } } },
                });

                Assert.True(ok);
                Assert.Equal("shopping list", File.ReadAllText(Path.Combine(_folder, "Media", "general_storage", "notes.txt")));
                // The device's sync service is not rebuilt: no contact is taken.
                Assert.Equal(13, ResultDataManager.TotalCount);
                Assert.Equal(1, ResultDataManager.SuccessCount);
            }
            finally
            {
                manager.ReleaseMonitor();
                manager.ConnectedEvent -= onConnected;
                ResultDataManager.ClearRecord();
            }
        }
    }
}
