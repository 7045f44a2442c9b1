using System;
using System.IO;
using System.Linq;
using Google.Protobuf;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Query.Android.Data;
using Shared.BasicData;
using Xunit;

namespace Tests.QueryAndroid
{
    /// <summary>
    /// An Android backup folder as the phone app's backup leaves it: one .list file a category,
    /// each a whole SELLEVEXDevice, and the attachments and files beside them.
    /// </summary>
    public sealed class AndroidBackupFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());

        public AndroidBackupFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public void Write(string listName, SELLEVEXDevice device)
        {
            File.WriteAllBytes(System.IO.Path.Combine(Path, listName), device.ToByteArray());
        }

        public static SELLEVEXDocument Document(string name) => new SELLEVEXDocument { DName = name, DParentName = "Download", DPath = "/Download/" + name, DFileSize = 10 };

        public void Dispose()
        {
            QueryBackup.Instance.Remove(Path);
            Directory.Delete(Path, true);
        }
    }

    public class QueryBackupTests
    {
        [Fact]
        public void ContactsAndMessagesOfAnAndroidBackup_AreQueriedAsUniversalModels()
        {
            using (var backup = new AndroidBackupFolder())
            {
                var contact = new SELLEVEXContact { CFullName = new SELLEVEXLabelValue { Value = "Ann Lee" } };
                contact.CPhoneNumber.Add(new SELLEVEXLabelValue { Label = "mobile", Value = "555 0101" });
                backup.Write("Contact.list", new SELLEVEXDevice { Contact = { contact } });
                // A .list file of another name is read and dropped; a broken one is skipped.
                backup.Write("Other.list", new SELLEVEXDevice { Contact = { new SELLEVEXContact { CFullName = new SELLEVEXLabelValue { Value = "Nobody" } } } });
                File.WriteAllBytes(Path.Combine(backup.Path, "Video.list"), new byte[] { 0xFF, 0xFF, 0xFF });

                var chat = new IMBSMSChat { CId = 4, CDate = 1700000060000 };
                chat.ChatPhone.Add(new IMBSMSChat.Types.ChatPhone { PhoneName = "+15550101" });
                chat.SmsMessage.Add(new IMBSMSChat.Types.Message { MId = 1, MChatId = 4, MDate = 1700000000000, MName = "Hi", MKindType = 1 });
                var picture = new IMBSMSChat.Types.Message { MId = 2, MChatId = 4, MDate = 1700000060000, MKindType = 2 };
                // The record keeps the attachment's path inside the backup folder.
                picture.Attachment.Add(new IMBSMSChat.Types.Message.Types.Attachment { APartName = "photo.jpg", APath = "/attachments/photo.jpg", ACt = "image/jpeg" });
                chat.SmsMessage.Add(picture);
                backup.Write("SMSChat.list", new SELLEVEXDevice { SmsChat = { chat } });
                Directory.CreateDirectory(Path.Combine(backup.Path, "attachments"));
                File.WriteAllBytes(Path.Combine(backup.Path, "attachments", "photo.jpg"), new byte[] { 1, 2, 3 });

                var contacts = QueryBackup.Instance.QueryData(backup.Path, MenuItemCategory.Contact) as System.Collections.Generic.List<object>;
                UniversalContact ann = Assert.IsType<UniversalContact>(Assert.Single(contacts));
                Assert.Equal("Ann Lee", ann.FirstName);
                Assert.Equal("mobile:555 0101", ann.PhoneNumbers.Select(p => p.Label + ":" + p.Value).Single());

                var chats = QueryBackup.Instance.QueryData(backup.Path, MenuItemCategory.SMSMessage) as System.Collections.Generic.List<object>;
                UniversalMessage thread = Assert.IsType<UniversalMessage>(Assert.Single(chats));
                Assert.Equal("+15550101", thread.Chat_Identifier);
                Assert.Equal(new[] { "Hi", "" }, thread.Chat.Select(m => m.Text));
                Assert.Equal(1700000000, thread.Chat[0].Time);
                var attachment = thread.Chat[1].attachments.Single();
                Assert.Equal(Path.Combine(backup.Path, "attachments", "photo.jpg"), Path.GetFullPath(attachment.Path));
                Assert.Equal(3, attachment.Size);

                Assert.Null(QueryBackup.Instance.QueryData(Path.Combine(backup.Path, "missing"), MenuItemCategory.Contact));
            }
        }

        [Fact]
        public void RingtoneAndAppPaths_WithOrWithoutALeadingSlash_PointIntoTheBackupFolder()
        {
            using (var backup = new AndroidBackupFolder())
            {
                backup.Write("Ringtone.list", new SELLEVEXDevice { Ringtone = {
                    new SELLEVEXMedia { MName = "a.mp3", MPath = "Card/Ringtones/a.mp3" },
                    new SELLEVEXMedia { MName = "b.mp3", MPath = "/Card/Ringtones/b.mp3" } } });
                // The app backup stores APath as Card/Apps/<file> with no leading slash.
                backup.Write("App.list", new SELLEVEXDevice { App = { new SELLEVEXApp { AName = "Maps", APath = "Card/Apps/Maps_com.example.maps.apk" } } });

                var ringtones = (QueryBackup.Instance.QueryData(backup.Path, MenuItemCategory.Ringtone) as System.Collections.Generic.List<object>).Cast<UniversalMusic>();
                Assert.Equal(new[] { "a.mp3", "b.mp3" }.Select(n => Path.Combine(backup.Path, "Card", "Ringtones", n)), ringtones.Select(r => Path.GetFullPath(r.Path)));

                var app = Assert.IsType<UniversalAPP>(Assert.Single(QueryBackup.Instance.QueryData(backup.Path, MenuItemCategory.APP) as System.Collections.Generic.List<object>));
                Assert.Equal(Path.Combine(backup.Path, "Card", "Apps", "Maps_com.example.maps.apk"), Path.GetFullPath(app.Path));
            }
        }

        [Fact]
        public void PdfQuery_TakesThePdfAndEpubFilesOutOfTheDocuments_UntilTheFolderIsRemoved()
        {
            using (var backup = new AndroidBackupFolder())
            {
                backup.Write("Document.list", new SELLEVEXDevice { Document = { AndroidBackupFolder.Document("a.pdf"), AndroidBackupFolder.Document("b.epub"), AndroidBackupFolder.Document("c.txt") } });

                Func<MenuItemCategory, string[]> names = category => (QueryBackup.Instance.QueryData(backup.Path, category) as System.Collections.Generic.List<object>)
                    .Cast<UniversalSystemFile>().Select(f => f.PathInDevice).ToArray();
                Assert.Equal(new[] { "Download/a.pdf", "Download/b.epub", "Download/c.txt" }, names(MenuItemCategory.Document));
                Assert.Equal(new[] { "Download/a.pdf", "Download/b.epub" }, names(MenuItemCategory.PDF));
                Assert.Equal(new[] { "Download/c.txt" }, names(MenuItemCategory.Document));

                // A removed folder is read again from its files.
                QueryBackup.Instance.Remove(backup.Path);
                Assert.Equal(3, names(MenuItemCategory.Document).Length);
            }
        }
    }
}
