using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using Claunia.PropertyList;
using calriVio.Core.Backup.DataExtract;
using PhoneTrans.Enums.DeviceData;
using PhoneTrans.Query.iOS.Data.Backup;
using Shared.BasicData;
using Shared.BasicData.Enums;
using Tests.BackupDecryption;
using Tests.BackupExtract;
using Tests.iOSDb;
using Xunit;

namespace Tests.QueryiOS
{
    /// <summary>
    /// A query key hands its cancellation to the shared ManifestManage (calriVio.Core.Backup.DataExtract), which StopQuery
    /// cancels; the program's next query key replaces it. These tests run apart from the other
    /// users of the backup readers' shared state and give it back uncancelled. An encrypted backup
    /// is unlocked into the program's cache, in the tests' application-data folder.
    /// </summary>
    [Collection(AppDataFolder.Name)]
    public class QueryBackupTests : IClassFixture<ReadersRegistered>, IDisposable
    {
        public void Dispose()
        {
            ManifestManage.Instence.CancellationToken = null;
        }

        private static QueryBackup Query => QueryBackup.Instance;

        [Fact]
        public void AnIOS15Backup_IsQueriedInPlace_ForItsMessagesAndContactsAsUniversalModels()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                iOSBackupDataExtractorTests.AddMessagesAndContacts(backup);
                var manifest = new NSDictionary();
                manifest.Add("IsEncrypted", new NSNumber(false));
                PropertyListParser.SaveAsXml(manifest, new FileInfo(Path.Combine(backup.Path, "Manifest.plist")));

                string key = Query.GetQueryKey(backup.Path);
                Assert.True(Query.IsQueryModelExist(key));
                Assert.Equal(backup.Path, Query.GetBackupPath(key));

                UniversalMessage chat = Query.QueryData<UniversalMessage>(key, MenuItemCategory.SMS).Single();
                Assert.Equal("+4670111", chat.numbers.Single().number);
                Assert.Equal(new[] { "See you at eight", "\uFFFC" }, chat.Chat.Select(m => m.Text));
                // Seconds from 1970: iOS 15 keeps nanoseconds from 2001.
                Assert.Equal(653529600 + 978307200L, chat.Chat[0].Time);
                Attachments picture = chat.Chat[1].attachments.Single();
                Assert.Equal(("IMG_0001.jpeg", 4L), (picture.FileName, picture.Size));
                Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(picture.Path));

                var contacts = Query.QueryData<UniversalContact>(key, MenuItemCategory.Contacts).OrderBy(c => c.FirstName).ToList();
                Assert.Equal(new[] { "Anna Berg", "Carl Dahl" }, contacts.Select(c => c.FirstName + " " + c.LastName));
                Assert.Equal("+4670111", contacts[0].PhoneNumbers.Single().Value);
                Assert.Equal(("Acme", "carl@acme.test"), (contacts[1].CompanyName, contacts[1].Emails.Single().Value));

                // Stopping a query of the backup in place leaves the backup where it is.
                Query.StopQuery(key);
                Assert.False(Query.IsQueryModelExist(key));
                Assert.Null(Query.QueryData(key, MenuItemCategory.SMS));
                Assert.True(File.Exists(Path.Combine(backup.Path, "Manifest.db")));
            }
        }

        [Fact]
        public void AnEncryptedBackup_IsUnlockedIntoACopy_OnlyWithItsPassword()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");
                DecriptionAbove4Tests.Encrypt(backup.Path);
                Assert.Equal("", Query.GetQueryKey(backup.Path));
                Assert.Equal("", Query.GetQueryKey(backup.Path, "wrong"));

                // The user is asked until the password is taken.
                var tried = new List<string>();
                string key = Query.GetQueryKey(backup.Path, check => new[] { "wrong", DecriptionAbove4Tests.Password }.Any(p => { tried.Add(p); return check(p); }));
                Assert.Equal(new[] { "wrong", DecriptionAbove4Tests.Password }, tried);
                string copy = Query.GetBackupPath(key);
                Assert.NotEqual(backup.Path, copy);
                Assert.Equal(backup.Path, Query.GetRealBackupPath(key));
                using (var connection = new SQLiteConnection("Data Source=" + Path.Combine(copy, "Manifest.db")))
                using (var command = new SQLiteCommand("SELECT relativePath FROM Files", connection))
                {
                    connection.Open();
                    Assert.Equal("Library/SMS/sms.db", command.ExecuteScalar());
                }
                SQLiteConnection.ClearAllPools();

                Query.StopQuery(key);
                Assert.False(Directory.Exists(copy));
                Assert.True(Directory.Exists(backup.Path));
            }
        }

        [Fact]
        public void AFolderWithoutABackup_GetsNoQueryKey()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                Assert.Equal("", Query.GetQueryKey(folder));
                Assert.Equal("", Query.GetQueryKey(null));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheMediaFilesOfAFullBackup_AreListedByTheCategoryOfTheirFolder()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                // The media backup keeps each file in a folder named by its media kind's number.
                string music = Directory.CreateDirectory(Path.Combine(backup.Path, "Media", "1")).FullName;
                File.WriteAllBytes(Path.Combine(music, "song.mp3"), new byte[] { 1, 2 });
                File.WriteAllBytes(Path.Combine(music, "Purchases.plist"), new byte[] { 3 });
                string tone = Directory.CreateDirectory(Path.Combine(backup.Path, "Media", "16384")).FullName;
                File.WriteAllBytes(Path.Combine(tone, "bell.m4r"), new byte[] { 4, 5, 6 });
                Directory.CreateDirectory(Path.Combine(backup.Path, "Media", "notes"));
                string key = Query.GetQueryKey(backup.Path);

                UniversalMusic song = Query.QueryData<UniversalMusic>(key, MenuItemCategory.Music).Single();
                Assert.Equal(("song.mp3", 2L, UniversalFileType.Audio), (song.FileName, song.Size, song.FileType));
                UniversalMusic bell = Query.QueryData<UniversalMusic>(key, MenuItemCategory.Ringtones).Single();
                Assert.Equal(UniversalFileType.Ringtone, bell.FileType);
                Assert.Empty(Query.QueryData(key, MenuItemCategory.Podcasts));
                Query.StopQuery(key);
            }
        }
    }
}
