using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Core.GoogleManage.Model.calendar;
using calriVio.Core.GoogleManage.Model.contact;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData;
using calriVio.Core.iPhoneData.CommonEnum;
using calriVio.Core.iPhoneData.CPod;
using calriVio.Core.iPhoneData.Parsers.Information;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.TimeStamp;
using Claunia.PropertyList;
using Newtonsoft.Json;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Enums.Transfer;
using PhoneTrans.Transmission.DataConversion;
using PhoneTrans.Transmission.DataConversion.Data;
using Shared.BasicData;
using Xunit;

namespace Tests.DataConversion
{
    [Collection(AppleDevice.AppleDeviceTests.Name)]
    public class DataConvertAdapterTests
    {
        private static DataConvertAdapter Adapter => DataConvertAdapter.GetInstance();

        private static SELLEVEXLabelValue Lv(string label, string value) => new SELLEVEXLabelValue { Label = label, Value = value };

        [Fact]
        public void Contacts_FromAndroid_ToTheiPhoneAndBack_KeepTheirFields()
        {
            var android = new SELLEVEXContact { CFullName = Lv("", "Ann Lee"), CCompany = Lv("", "Acme"), CNote = Lv("", "met in May"), CNickName = Lv("", "Annie") };
            android.CPhoneNumber.Add(Lv("mobile", "555 0101"));
            android.CPhoneNumber.Add(Lv("work", "555 0102"));
            android.CEmail.Add(Lv("home", "ann@example.com"));
            android.CBirthday.Add(Lv("", "1990-05-01"));

            // The phone app's contact as a universal contact, then as the iPhone's contact record.
            UniversalContact universal = Adapter.ConvertDataToUniversal<UniversalContact, SELLEVEXContact>(new List<SELLEVEXContact> { android }, TransferDataType.Android, DataCategory.Contact).Single();
            ContactEntity iphone = Adapter.ConvertUniversalToData<ContactEntity, UniversalContact>(universal, TransferDataType.iOS, DataCategory.Contact, "");
            Assert.Equal("Ann Lee", iphone.FirstName);
            Assert.Equal(new[] { "mobile:555 0101", "work:555 0102" }, iphone.PhoneNumberList.Select(p => p.Label + ":" + p.Value));
            Assert.Equal("ann@example.com", iphone.EmailAddressList.Single().Value);
            Assert.Equal(("Acme", "met in May", "Annie"), (iphone.CompanyName, iphone.Notes, iphone.Nickname));
            Assert.Equal(new DateTime(1990, 5, 1, 0, 0, 0, DateTimeKind.Utc), iphone.Birthday.Value.ToUniversalTime());

            // The iPhone's contact read back and sent to an Android phone: a new record is built.
            UniversalContact fromiPhone = Adapter.ConvertDataToUniversal<UniversalContact, ContactEntity>(new List<ContactEntity> { iphone }, TransferDataType.iOS, DataCategory.Contact).Single();
            SELLEVEXContact back = Adapter.ConvertUniversalToData<SELLEVEXContact, UniversalContact>(fromiPhone, TransferDataType.Android, DataCategory.Contact, "");
            Assert.NotSame(android, back);
            Assert.Equal("Ann Lee", back.CFirstName.Value);
            Assert.Equal(new[] { "555 0101", "555 0102" }, back.CPhoneNumber.Select(p => p.Value));
            Assert.Equal("ann@example.com", back.CEmail.Single().Value);
            Assert.Equal(("Acme", "met in May", "Annie"), (back.CCompany.Value, back.CNote.Value, back.CNickName.Value));
        }

        [Fact]
        public void Messages_FromAndroid_ToAnIOSBackupAndBack_KeepTheirFields()
        {
            var chat = new IMBSMSChat { CId = 7, CDate = 1700000060000, CMessageCount = 2 };
            chat.ChatPhone.Add(new IMBSMSChat.Types.ChatPhone { PhoneName = "+15550101" });
            chat.SmsMessage.Add(new IMBSMSChat.Types.Message { MId = 1, MChatId = 7, MDate = 1700000000000, MName = "Hi", MKindType = 1 });
            chat.SmsMessage.Add(new IMBSMSChat.Types.Message { MId = 2, MChatId = 7, MDate = 1700000060000, MName = "Hello back", MKindType = 2 });

            // Android's chat into an iOS backup's chat: times become seconds from 2001.
            UniversalMessage universal = Adapter.ConvertDataToUniversal<UniversalMessage, IMBSMSChat>(new List<IMBSMSChat> { chat }, TransferDataType.Android, DataCategory.Message).Single();
            SMSChatModel backup = Adapter.ConvertUniversalToData<SMSChatModel, UniversalMessage>(universal, TransferDataType.iOSBackup, DataCategory.Message, "");
            Assert.Equal(new[] { "Hi", "Hello back" }, backup.MsgModelList.Select(m => m.MsgText));
            Assert.Equal(1700000000 - 978307200, backup.MsgModelList[0].MsgDate);
            Assert.Equal(new long[] { 0, 1 }, backup.MsgModelList.Select(m => (long)m.IsSent));
            Assert.Contains("+15550101", backup.AddressList);

            // The backup's chat read back and sent to an Android phone.
            UniversalMessage fromBackup = Adapter.ConvertDataToUniversal<UniversalMessage, SMSChatModel>(new List<SMSChatModel> { backup }, TransferDataType.iOSBackup, DataCategory.Message).Single();
            IMBSMSChat back = Adapter.ConvertUniversalToData<IMBSMSChat, UniversalMessage>(fromBackup, TransferDataType.Android, DataCategory.Message, "");
            Assert.NotSame(chat, back);
            Assert.Equal(chat.SmsMessage.Select(m => (m.MId, m.MName, m.MDate, m.MKindType)), back.SmsMessage.Select(m => (m.MId, m.MName, m.MDate, m.MKindType)));
            Assert.Equal("+15550101", back.ChatPhone.First().PhoneName);
        }

        [Fact]
        public void Messages_FromAnIPhone_KeepTheirTexts()
        {
            var chat = new SMSChatModel { RowId = 4 };
            chat.MsgModelList.Add(new MessageModel { RowId = 1, MsgText = "Hi", IsRead = 1 });
            chat.MsgModelList.Add(new MessageModel { RowId = 2, MsgText = "Hello back" });

            UniversalMessage universal = Adapter.ConvertDataToUniversal<UniversalMessage, SMSChatModel>(new List<SMSChatModel> { chat }, TransferDataType.iOS, DataCategory.Message).Single();
            Assert.Equal(new[] { "Hi", "Hello back" }, universal.Chat.Select(m => m.Text));
        }

        [Fact]
        public void Contacts_FromGoogle_KeepFamilyAndFullName()
        {
            var name = new ContactName { firstName = new NameValue { name = "Ann" }, lastName = new NameValue { name = "Lee" }, fullName = new NameValue { name = "Ann Lee" } };
            var google = new GoogleContactData { feed = new Feed { entry = new List<EntryItem> { new EntryItem { contactName = name } } } };

            UniversalContact contact = Adapter.ConvertDataToUniversal<UniversalContact, GoogleContactData>(new List<GoogleContactData> { google }, TransferDataType.Google, DataCategory.Contact).Single();
            Assert.Equal(("Ann", "Lee", "Ann Lee"), (contact.FirstName, contact.FamilyName, contact.FullName));
        }

        [Fact]
        public void Events_FromGoogle_KeepAnAllDayEvent_AndTheEventsAfterIt()
        {
            var events = JsonConvert.DeserializeObject<GoogleCalendarEvent>("{\"items\":[{\"summary\":\"Holiday\",\"start\":{\"date\":\"2024-07-01\"},\"end\":{\"date\":\"2024-07-02\"}},"
                + "{\"summary\":\"Dentist\",\"start\":{\"dateTime\":\"2024-07-01T09:00:00Z\"},\"end\":{\"dateTime\":\"2024-07-01T10:00:00Z\"}}]}");

            List<UniversalCalendar> calendars = Adapter.ConvertDataToUniversal<UniversalCalendar, GoogleCalendarEntity>(new List<GoogleCalendarEntity> { new GoogleCalendarEntity { GoogleCalendarEvent = events } }, TransferDataType.Google, DataCategory.Calendar);
            Assert.Equal(new[] { "Holiday", "Dentist" }, calendars.Select(c => c.Title));
            // The all-day event runs from this computer's midnight to the next.
            Assert.Equal(TimeStampConverter.Get2001TimeStampFromDate(new DateTime(2024, 7, 1)), calendars[0].StartTime);
            Assert.Equal(86400, calendars[0].EndTime - calendars[0].StartTime);
            Assert.Equal((741517200L, 741520800L), (calendars[1].StartTime, calendars[1].EndTime));
        }

        [Fact]
        public void AndroidOriginal_IsHandedBack_WithItsAttachmentPathsFromTheUniversalMessage()
        {
            var chat = new IMBSMSChat { CId = 3 };
            var message = new IMBSMSChat.Types.Message { MId = 1, MName = "", MKindType = 1 };
            message.Attachment.Add(new IMBSMSChat.Types.Message.Types.Attachment { APartId = 9, APartName = "card.vcf", APath = "/sdcard/card.vcf", ACt = "text/x-vCard" });
            chat.SmsMessage.Add(message);
            // A message with neither text nor attachment is left out.
            chat.SmsMessage.Add(new IMBSMSChat.Types.Message { MId = 2, MName = "" });

            UniversalMessage universal = Adapter.ConvertDataToUniversal<UniversalMessage, IMBSMSChat>(new List<IMBSMSChat> { chat }, TransferDataType.Android, DataCategory.Message).Single();
            Attachments card = universal.Chat.Single().attachments.Single();
            Assert.Equal(("Contact.vcf", "text/vcard"), (card.FileName, card.MimeType));

            // The transfer copies the file to the PC and points the universal attachment at it.
            card.Path = @"C:\PhoneTrans\card.vcf";
            IMBSMSChat back = Adapter.ConvertUniversalToData<IMBSMSChat, UniversalMessage>(universal, TransferDataType.Android, DataCategory.Message, "");
            Assert.Same(chat, back);
            Assert.Equal(@"C:\PhoneTrans\card.vcf", back.SmsMessage[0].Attachment[0].APath);

            // Without the original, a new record is built and the card gets the phone's MIME type.
            universal.RiginalDataSerialized = null;
            IMBSMSChat rebuilt = Adapter.ConvertUniversalToData<IMBSMSChat, UniversalMessage>(universal, TransferDataType.Android, DataCategory.Message, "");
            var attachment = rebuilt.SmsMessage.Single().Attachment.Single();
            Assert.Equal(("text/x-vCard", "<Contact>.vcf", 9L), (attachment.ACt, attachment.ACid, attachment.APartId));
        }

        /// <summary>
        /// Runs the test with a folder-backed iPhone registered under the udid; the folder holds the test's files.
        /// </summary>
        private static void OnConnectedPhone(string udid, Action<string> run)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            PropertyListParser.SaveAsXml(new NSDictionary { { "ProductVersion", "15.2" }, { "ProductType", "iPhone12,1" }, { "UniqueDeviceID", udid } }, new FileInfo(Path.Combine(folder, "Device.plist")));
            try
            {
                var iphone = new IPhone(AppleDevice.AppleDeviceTests.ConnectedDevices(folder).Single(), FileSystemAccess.Afc, false);
                iphone.InitDeviceConnect();
                CIPodManager.getInstance().AddCIPod(udid, iphone);
                run(folder);
            }
            finally
            {
                CIPodManager.getInstance().RemoveCIPod(udid);
                AppleMobileDeviceAPI.DeviceFolder = null;
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void APlaylistsSongs_AreSortedByTheirExtension()
        {
            const string udid = "00008101-000A1B2C3D4E5F61";
            OnConnectedPhone(udid, folder =>
            {
                string song = Path.Combine(folder, "Old Song.wma");
                File.WriteAllBytes(song, new byte[100]);
                var prepare = new PrepareTransmissionData(udid, Nodes.Playlist);
                var states = new List<StateType>();
                prepare.PrepareSignleCompleted += (track, state) => states.Add(state);

                // A .wma is not played by the phone but is queued for conversion to a song it plays.
                prepare.PreparePlaylistFile(new Dictionary<string, List<string>> { { "Road", new List<string> { song } } });
                Assert.Equal(StateType.Success, states.Single());
            });
        }

        [Fact]
        public void AnAudioImport_ChecksEachFileAgainstTheAudioList_AfterAFileThatMissedIt()
        {
            const string udid = "00008101-000A1B2C3D4E5F62";
            OnConnectedPhone(udid, folder =>
            {
                string oldSong = Path.Combine(folder, "Old Song.wma"), song = Path.Combine(folder, "Song.aac");
                File.WriteAllBytes(oldSong, new byte[100]);
                File.WriteAllBytes(song, new byte[100]);
                var prepare = new PrepareTransmissionData(udid, Nodes.Audio);
                var states = new List<StateType>();
                prepare.PrepareSignleCompleted += (track, state) => states.Add(state);

                // The .wma is on neither the audio nor the book list and is queued for conversion;
                // the .aac after it is on the audio list, so it is not refused.
                prepare.PrepareSelectFile(new List<(string, string)> { (oldSong, ".wma"), (song, ".aac") });
                Assert.Equal(StateType.Success, states[0]);
                Assert.NotEqual(StateType.NotSupport, states[1]);
            });
        }

        [Fact]
        public void AnEvent_GoesToAnAndroidPhone_AtItsOwnTime_InAHalfHourZone()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
            TimeZoneInfo.ClearCachedData();
            try
            {
                // 2024-07-01 09:00 and 10:00 UTC, as seconds from 2001.
                var universal = new UniversalCalendar { AccountName = "Ann", AccountType = "LOCAL", Title = "Dentist", StartTime = 741517200, EndTime = 741520800 };
                var android = Adapter.ConvertUniversalToData<SELLEVEXCalendarAccount, UniversalCalendar>(universal, TransferDataType.Android, DataCategory.Calendar, "").Event.Single();
                Assert.Equal((1719824400000L, 1719828000000L), (android.EStartTime, android.EEndTime));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        [Fact]
        public void UnsupportedTargetsAndSources()
        {
            var contact = new UniversalContact { FirstName = "Ann" };
            // A target without a converter, and a kind the target does not take, give null.
            Assert.Null(Adapter.ConvertUniversalToData<SELLEVEXContact, UniversalContact>(contact, TransferDataType.Computer, DataCategory.Contact, ""));
            Assert.Null(Adapter.ConvertUniversalToData<SELLEVEXContact, UniversalContact>(contact, TransferDataType.Google, DataCategory.Contact, ""));
            Assert.Null(Adapter.ConvertUniversalToData<SMSChatModel, UniversalContact>(contact, TransferDataType.iOS, DataCategory.Message, ""));
            // A kind with no universal conversion gives null; a source without a converter throws.
            Assert.Null(Adapter.ConvertDataToUniversal<UniversalContact, SELLEVEXContact>(new List<SELLEVEXContact>(), TransferDataType.Android, DataCategory.File));
            Assert.Throws<Exception>(() => Adapter.ConvertDataToUniversal<UniversalContact, SELLEVEXContact>(new List<SELLEVEXContact>(), TransferDataType.AndroidBackup, DataCategory.Contact));
        }
    }
}
