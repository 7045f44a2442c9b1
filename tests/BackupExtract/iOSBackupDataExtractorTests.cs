using System.IO;
using System.Linq;
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.Model;
using Tests.iOSDb;
using Xunit;

namespace Tests.BackupExtract
{
    [Collection(AppDataFolder.Name)]
    public class iOSBackupDataExtractorTests : IClassFixture<ReadersRegistered>
    {
        /// <summary>
        /// Lays out an iOS 15 sms.db (one chat: a text and a picture) and AddressBook (two people) in
        /// the backup.
        /// </summary>
        internal static void AddMessagesAndContacts(BackupFolder backup)
        {
            // iOS 15 keeps message dates in nanoseconds since 2001.
            backup.AddDatabase("HomeDomain", "Library/SMS/sms.db",
                "CREATE TABLE chat (ROWID INTEGER PRIMARY KEY, guid TEXT, chat_identifier TEXT, service_name TEXT)",
                "CREATE TABLE handle (ROWID INTEGER PRIMARY KEY, id TEXT, service TEXT)",
                "CREATE TABLE chat_handle_join (chat_id INTEGER, handle_id INTEGER)",
                "CREATE TABLE chat_message_join (chat_id INTEGER, message_id INTEGER, message_date INTEGER)",
                "CREATE TABLE message (ROWID INTEGER PRIMARY KEY, guid TEXT, text TEXT, handle_id INTEGER, service TEXT, date INTEGER, date_read INTEGER, is_from_me INTEGER, cache_has_attachments INTEGER)",
                "CREATE TABLE attachment (ROWID INTEGER PRIMARY KEY, guid TEXT, filename TEXT, mime_type TEXT, total_bytes INTEGER)",
                "CREATE TABLE message_attachment_join (message_id INTEGER, attachment_id INTEGER)",
                "INSERT INTO chat VALUES (1, 'iMessage;-;+4670111', '+4670111', 'iMessage')",
                "INSERT INTO handle VALUES (1, '+4670111', 'iMessage')",
                "INSERT INTO chat_handle_join VALUES (1, 1)",
                "INSERT INTO chat_message_join VALUES (1, 1, 0), (1, 2, 0)",
                "INSERT INTO message VALUES (1, 'G-1', 'See you at eight', 1, 'iMessage', 653529600123456789, 653529700000000000, 0, 0)",
                "INSERT INTO message VALUES (2, 'G-2', '\uFFFC', 1, 'iMessage', 653529800000000000, 0, 1, 1)",
                "INSERT INTO attachment VALUES (1, 'A-1', '~/Library/SMS/Attachments/0a/10/IMG_0001.jpeg', 'image/jpeg', 4)",
                "INSERT INTO message_attachment_join VALUES (2, 1)");
            backup.AddFile("MediaDomain", "Library/SMS/Attachments/0a/10/IMG_0001.jpeg", new byte[] { 1, 2, 3, 4 });
            backup.AddDatabase("HomeDomain", "Library/AddressBook/AddressBook.sqlitedb",
                "CREATE TABLE ABPerson (ROWID INTEGER PRIMARY KEY, First TEXT, Last TEXT, Organization TEXT)",
                "CREATE TABLE ABPersonFullTextSearch_content (docid INTEGER PRIMARY KEY, c16Phone TEXT)",
                "CREATE TABLE ABMultiValue (UID INTEGER PRIMARY KEY, record_id INTEGER, property INTEGER, identifier INTEGER, label INTEGER, value TEXT)",
                "CREATE TABLE ABMultiValueLabel (value TEXT)",
                "CREATE TABLE ABMultiValueEntry (parent_id INTEGER, key INTEGER, value TEXT)",
                "CREATE TABLE ABMultiValueEntryKey (value TEXT)",
                "INSERT INTO ABPerson VALUES (1, 'Anna', 'Berg', NULL), (2, 'Carl', 'Dahl', 'Acme')",
                "INSERT INTO ABPersonFullTextSearch_content VALUES (1, '+4670111')",
                "INSERT INTO ABMultiValueLabel VALUES ('_$!<Mobile>!$_')",
                "INSERT INTO ABMultiValue VALUES (10, 1, 3, 0, 1, '+4670111'), (11, 2, 4, 0, NULL, 'carl@acme.test')");
        }

        [Fact]
        public void ExtractsTheMessagesAndContactsOfAnIOS15Backup()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                AddMessagesAndContacts(backup);

                // Unencrypted: a stored file is read where the backup keeps it.
                var extractor = new iOSBackupDataExtractor(backup.Path, backup.Path, null,
                    record => Path.Combine(backup.Path, record.key.Substring(0, 2), record.key), null);

                var chat = extractor.Message.QueryDataBaseData().Single();
                Assert.Equal("+4670111", chat.ChatIdentifier);
                Assert.Equal(new[] { "+4670111" }, chat.AddressList);
                var messages = chat.MsgModelList.OrderBy(m => m.RowId).ToList();
                Assert.Equal("See you at eight", messages[0].MsgText);
                Assert.Equal(653529600, messages[0].MsgDate);
                Assert.Equal("+4670111", messages[0].Address);
                Assert.Equal(1, messages[1].IsFromMe);
                var picture = messages[1].AttachmentList.Single().AttachDetailList.Single();
                Assert.Equal("IMG_0001.jpeg", picture.FileName);
                Assert.Equal(4, picture.FileSize);

                var contacts = extractor.Contact.QueryDataBaseData().OrderBy(c => c.RowID).ToList();
                Assert.Equal(new[] { "AnnaBerg", "CarlDahl" }, contacts.Select(c => c.ContactName));
                Assert.Equal("Acme", contacts[1].Company);
                Assert.Equal("+4670111", contacts[0].SearchPhone);
                var phone = contacts[0].ContactDetailList.Single();
                Assert.Equal(ContactContentType.Phone, phone.ContentType);
                Assert.Equal("mobile", phone.Label);
                Assert.Equal(ContactContentType.Email, contacts[1].ContactDetailList.Single().ContentType);
            }
        }

        private static iOSBackupDataExtractor Extractor(BackupFolder backup)
        {
            return new iOSBackupDataExtractor(backup.Path, backup.Path, null,
                record => Path.Combine(backup.Path, record.key.Substring(0, 2), record.key), null);
        }

        private static string StoredAt(BackupFolder backup, string domain, string relativePath)
        {
            string key = BackupFolder.FileKey(domain, relativePath);
            return Path.Combine(backup.Path, key.Substring(0, 2), key);
        }

        [Fact]
        public void AnUnreadMessage_IsExtractedWithTheOthers()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                AddMessagesAndContacts(backup);
                // An unread message has no read date.
                Tests.Database.DbContextTests.Run(StoredAt(backup, "HomeDomain", "Library/SMS/sms.db"),
                    "INSERT INTO chat_message_join VALUES (1, 3, 0)",
                    "INSERT INTO message VALUES (3, 'G-3', 'Are you there?', 1, 'iMessage', 653529900000000000, NULL, 0, 0)");

                var messages = Extractor(backup).Message.QueryDataBaseData().Single().MsgModelList;

                var unread = messages.Single(m => m.RowId == 3);
                Assert.Equal("Are you there?", unread.MsgText);
                Assert.Equal(0L, unread.MsgReadDate);
            }
        }

        [Fact]
        public void AContactsRelatedName_IsTypedRelated()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                AddMessagesAndContacts(backup);
                // Property 23 is a related name (12 would be a date).
                Tests.Database.DbContextTests.Run(StoredAt(backup, "HomeDomain", "Library/AddressBook/AddressBook.sqlitedb"),
                    "INSERT INTO ABMultiValue VALUES (12, 1, 23, 0, NULL, 'Eva Berg')");

                var anna = Extractor(backup).Contact.QueryDataBaseData().Single(c => c.RowID == 1);

                Assert.Equal(ContactContentType.Related, anna.ContactDetailList.Single(d => d.Value == "Eva Berg").ContentType);
            }
        }

        [Fact]
        public void AVoiceMemoWithALabel_IsFoundByItsFile_AndListedOnceOnEveryQuery()
        {
            using (var backup = new BackupFolder("15.4.1"))
            {
                backup.AddDatabase("MediaDomain", "Media/Recordings/Recordings.db",
                    "CREATE TABLE ZRECORDING (Z_PK INTEGER PRIMARY KEY, ZDATE TIMESTAMP, ZDURATION FLOAT, ZCUSTOMLABEL VARCHAR, ZPATH VARCHAR)",
                    "CREATE TABLE ZCLOUDRECORDING (Z_PK INTEGER PRIMARY KEY, ZCUSTOMLABEL VARCHAR, ZPATH VARCHAR)",
                    "INSERT INTO ZRECORDING VALUES (1, 650000000, 12.5, 'Lecture', 'Recordings/20220101 101010.m4a')");
                string recording = backup.AddFile("HomeDomain", "Library/Recordings/20220101 101010.m4a", new byte[] { 1, 2 });
                var extractor = Extractor(backup);

                extractor.VoiceMemos.GetDataBaseData();
                var memo = extractor.VoiceMemos.GetDataBaseData().Single();

                Assert.Equal("Lecture", memo.Name);
                Assert.Equal(recording, memo.RealPath);
            }
        }
    }
}
