using System.Collections.Generic;
using System.IO;
using System.Linq;
using AppTrans.Interactive.Enums.Transfer;
using calriVio.DB.WhatsApp;
using calriVio.DB.WhatsApp.AndroidEntity;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Service.WhatsApp.Merge;
using calriVio.Service.WhatsAppTransfer.Transfer;
using Tests.Internet;
using Tests.iOSDb;
using Tests.WhatsAppDb;
using Xunit;
using Sql = Tests.Database.DbContextTests;

namespace Tests.WhatsAppTransfer
{
    /// <summary>
    /// The phone-to-phone WhatsApp jobs of calriVio.Service.WhatsAppTransfer on backup folders the tests lay out: an Android
    /// backup (msgstore.db, media.json, Media/) and an iTunes backup holding ChatStorage.sqlite.
    /// </summary>
    public class WhatsAppTransferTests
    {
        private const string Domain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";

        internal const string Messages = "INSERT INTO messages (_id, key_remote_jid, key_from_me, key_id, data, timestamp, received_timestamp, receipt_server_timestamp, media_wa_type, media_caption, media_size, remote_resource) VALUES ";

        /// <summary>
        /// msgstore.db in the older layout with the chat and message_media tables beside it.
        /// </summary>
        internal static string NewAndroidBackup(params string[] rows)
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            string chat = string.Join(", ", typeof(chat).GetProperties().Select(p => p.Name).Where(n => n != "_id"));
            string media = string.Join(", ", typeof(message_media).GetProperties().Select(p => p.Name));
            Sql.Run(Path.Combine(folder, "msgstore.db"), AndroidWhatsAppDbTests.OldLayout.Concat(new[]
            {
                "CREATE TABLE chat (_id INTEGER PRIMARY KEY AUTOINCREMENT, " + chat + ")",
                "CREATE TABLE message_media (" + media + ")",
            }).Concat(rows).ToArray());
            return folder;
        }

        private static string AddChatStorage(BackupFolder backup, params string[] rows)
        {
            // Listed in Manifest.db with its MBFile archive, as the phone writes it.
            byte[] archive = ManifestManage.Instence.CreateNoteManifestFileBytes(ManifestManage.Instence.CreateMBFileRecordObject("ChatStorage.sqlite", Domain));
            string chatStorage = backup.AddFile(Domain, "ChatStorage.sqlite", null, archive);
            File.Copy(iOSWhatsAppDbTests.NewChatStorage(rows), chatStorage);
            return chatStorage;
        }

        [Fact]
        public void AndroidChatsAreWrittenIntoTheChatStorageOfTheIosBackup()
        {
            string android = NewAndroidBackup(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, sort_timestamp, archived) VALUES ('111@s.whatsapp.net', NULL, NULL, 1600000000000, 0), ('222-333@g.us', 'Team', 1600000000000, 1600000000000, 0)",
                "INSERT INTO group_participants (gjid, jid, admin) VALUES ('222-333@g.us', '222@s.whatsapp.net', 2), ('222-333@g.us', '333@s.whatsapp.net', 0)",
                Messages + "(1, '111@s.whatsapp.net', 0, 'K1', 'hello', 1600000001000, 1600000001000, -1, '0', NULL, NULL, '111@s.whatsapp.net')",
                Messages + "(2, '111@s.whatsapp.net', 1, 'K2', 'see you', 1600000002000, 1600000002000, -1, '0', NULL, NULL, NULL)",
                Messages + "(3, '111@s.whatsapp.net', 0, 'K3', NULL, 1600000003000, 1600000003000, -1, '1', 'beach', 3, '111@s.whatsapp.net')",
                Messages + "(4, '222-333@g.us', 0, 'K4', 'hi team', 1600000004000, 1600000004000, -1, '0', NULL, NULL, '222@s.whatsapp.net')");
            File.WriteAllText(Path.Combine(android, "media.json"), "[{\"_id\": 3, \"filePath\": \"Media/WhatsApp Images/a.jpg\"}]");
            Directory.CreateDirectory(Path.Combine(android, "Media", "WhatsApp Images"));
            File.WriteAllBytes(Path.Combine(android, "Media", "WhatsApp Images", "a.jpg"), new byte[] { 1, 2, 3 });
            using (var backup = new BackupFolder("14.0"))
            {
                string chatStorage = AddChatStorage(backup, "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (4, 'WAChatSession', 0), (9, 'WAMessage', 0)");
                var transfer = new WhatsAppToiOSTransfer(true, android, backup.Path);
                var steps = new List<TransferStepEnums>();
                transfer.CurrentStep += steps.Add;

                Assert.True(transfer.StartTransfer());

                Assert.Equal(new List<TransferStepEnums> { TransferStepEnums.StartWriteData }, steps);
                var chats = new iOSWhatsAppDb(chatStorage).GetChatSessionList();
                Assert.Equal(new[] { "111", "Team" }, chats.Select(c => c.ChatName));
                var friend = chats[0];
                Assert.Equal(new[] { "hello", "see you", "beach" }, friend.MsgModelList.Select(m => m.MsgText));
                // iOS types as calriVio.DB.WhatsApp's readers take them: 0 text, 1 image.
                Assert.Equal(new[] { 0, 0, 1 }, friend.MsgModelList.Select(m => m.MsgType));
                Assert.Equal("Media/WhatsApp Images/a.jpg", friend.MsgModelList[2].MsgAttachMedia.AttachDevicePath);
                Assert.Equal(friend.MsgModelList[2].ZPK, friend.LastMsgId);
                // The counter stays one past the last ZSORT given out.
                Assert.Equal(1, Sql.Scalar(chatStorage, "SELECT ZMESSAGECOUNTER - (SELECT max(ZSORT) FROM ZWAMESSAGE WHERE ZCHATSESSION = 1) FROM ZWACHATSESSION WHERE Z_PK = 1"));
                var group = chats[1];
                Assert.Equal("hi team", Assert.Single(group.MsgModelList).MsgText);
                Assert.Equal("222@s.whatsapp.net", group.Groupinfo.CreateGroupJid);
                Assert.Equal(new[] { "222@s.whatsapp.net", "333@s.whatsapp.net" }, group.GroupmemberlList.Select(m => m.MemberJid));

                string key = BackupFolder.FileKey(Domain, "Message/Media/WhatsApp Images/a.jpg");
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(backup.Path, key.Substring(0, 2), key)));
                // The backup's index lists the picture and its folders for the restore.
                Assert.Equal(1, Sql.Scalar(Path.Combine(backup.Path, "Manifest.db"), "SELECT count(*) FROM Files WHERE fileID = '" + key + "' AND flags = 1"));
                Assert.Equal(3, Sql.Scalar(Path.Combine(backup.Path, "Manifest.db"), "SELECT count(*) FROM Files WHERE relativePath IN ('Message', 'Message/Media', 'Message/Media/WhatsApp Images') AND flags = 2"));
            }
        }

        [Fact]
        public void TheMessagesOfAnAndroidOrGoogleDriveChatAreNumberedInTimeOrder()
        {
            string android = NewAndroidBackup(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, sort_timestamp, archived) VALUES ('111@s.whatsapp.net', 'Ann', 1600000000000, 1600000000000, 0)",
                Messages + "(1, '111@s.whatsapp.net', 0, 'K1', 'later', 1600000002000, 1600000002000, -1, '0', NULL, 0, '111@s.whatsapp.net')",
                Messages + "(2, '111@s.whatsapp.net', 1, 'K2', 'first', 1600000001000, 1600000001000, -1, '0', NULL, 0, NULL)");
            string google = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(google, "Databases"));
            File.Copy(Path.Combine(android, "msgstore.db"), Path.Combine(google, "Databases", "msgstore.db"));

            foreach (var chat in new[] { new FromAndroid(android).GetWAChats(), new FromGoogleBackup(google).GetWAChats() })
            {
                var messages = Assert.Single(chat).Messages;
                Assert.Equal(new[] { "first", "later" }, messages.Select(m => m.Text));
                Assert.Equal(new[] { 1, 2 }, messages.Select(m => m.Sort));
            }
        }

        [Fact]
        public void ChatsOfAGoogleDriveBackupAreWrittenIntoTheChatStorageOfTheIosBackup()
        {
            string google = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(google, "Databases"));
            File.Move(Path.Combine(NewAndroidBackup(
                "INSERT INTO chat_list (key_remote_jid, subject, creation, sort_timestamp) VALUES ('111@s.whatsapp.net', 'Ann', 1600000000000, 1600000000000), ('444@s.whatsapp.net', 'Dan', 1600000000000, 1600000000000)",
                Messages + "(1, '111@s.whatsapp.net', 0, 'K1', 'hello', 1600000001000, 1600000001000, -1, '0', NULL, 0, '111@s.whatsapp.net')",
                Messages + "(2, '111@s.whatsapp.net', 0, 'K2', NULL, 1600000002000, 1600000002000, -1, '1', 'beach', 3, '111@s.whatsapp.net')",
                Messages + "(3, '444@s.whatsapp.net', 0, 'K3', 'not chosen', 1600000003000, 1600000003000, -1, '0', NULL, 0, '444@s.whatsapp.net')"),
                "msgstore.db"), Path.Combine(google, "Databases", "msgstore.db"));
            using (var backup = new BackupFolder("14.0"))
            {
                string chatStorage = AddChatStorage(backup);

                Assert.True(new WhatsAppToiOSTransfer(true, google, backup.Path).TransSelectGoogleChatRestore(new List<string> { "111@s.whatsapp.net" }));

                var chat = Assert.Single(new iOSWhatsAppDb(chatStorage).GetChatSessionList());
                Assert.Equal("Ann", chat.ChatName);
                Assert.Equal(new[] { "hello", "beach" }, chat.MsgModelList.Select(m => m.MsgText));
                Assert.Equal(new[] { 0, 1 }, chat.MsgModelList.Select(m => m.MsgType));
            }
        }

        [Fact]
        public void IosChatsAreMergedIntoTheChatStorageOfAnotherIosBackup()
        {
            using (var source = new BackupFolder("14.0"))
            using (var target = new BackupFolder("15.0"))
            {
                AddChatStorage(source,
                    "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZMESSAGECOUNTER) VALUES (5, 0, '111@s.whatsapp.net', 'Ann', 9)",
                    "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZSORT, ZSTANZAID, ZTEXT, ZMEDIAITEM) VALUES (7, 5, 600000100, 0, 0, 7, 'S1', 'hello', NULL), (8, 5, 600000200, 1, 1, 8, 'S2', 'beach', 3)",
                    "INSERT INTO ZWAMEDIAITEM (Z_PK, ZMESSAGE, ZMEDIALOCALPATH, ZTITLE) VALUES (3, 8, 'Media/111@s.whatsapp.net/x.jpg', 'beach')");
                source.AddFile(Domain, "Message/Media/111@s.whatsapp.net/x.jpg", new byte[] { 1, 2, 3 });
                // The target phone already has this chat, with an earlier message.
                string chatStorage = AddChatStorage(target,
                    "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZMESSAGECOUNTER) VALUES (1, 0, '111@s.whatsapp.net', 'Ann Lee', 2)",
                    "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZSORT, ZSTANZAID, ZTEXT) VALUES (1, 1, 600000000, 0, 0, 1, 'S0', 'earlier')");

                Assert.True(new WhatsAppToiOSTransfer(false, source.Path, target.Path).StartTransfer());

                var chat = Assert.Single(new iOSWhatsAppDb(chatStorage).GetChatSessionList());
                Assert.Equal("Ann Lee", chat.ChatName);
                Assert.Equal(new[] { "earlier", "hello", "beach" }, chat.MsgModelList.Select(m => m.MsgText));
                Assert.Equal(new[] { 0, 0, 1 }, chat.MsgModelList.Select(m => m.MsgType));
                Assert.Equal("Media/111@s.whatsapp.net/x.jpg", chat.MsgModelList[2].MsgAttachMedia.AttachDevicePath);
                Assert.Equal(chat.MsgModelList[2].ZPK, chat.LastMsgId);
                Assert.Equal("1,2,3", string.Join(",", chat.MsgModelList.Select(m => Sql.Scalar(chatStorage, "SELECT ZSORT FROM ZWAMESSAGE WHERE Z_PK = " + m.ZPK))));
                Assert.Equal(4, Sql.Scalar(chatStorage, "SELECT ZMESSAGECOUNTER FROM ZWACHATSESSION"));
                string key = BackupFolder.FileKey(Domain, "Message/Media/111@s.whatsapp.net/x.jpg");
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(target.Path, key.Substring(0, 2), key)));
                Assert.Equal(1, Sql.Scalar(Path.Combine(target.Path, "Manifest.db"), "SELECT count(*) FROM Files WHERE fileID = '" + key + "' AND flags = 1"));
            }
        }

        [Fact]
        public void TheKeyCountersOfTheIosBackupStayAtItsHighestKeys_WhenItsKeysHaveGaps()
        {
            using (var source = new BackupFolder("14.0"))
            using (var target = new BackupFolder("15.0"))
            {
                AddChatStorage(source,
                    "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME) VALUES (1, 0, '111@s.whatsapp.net', 'Ann')",
                    "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZSORT, ZSTANZAID, ZTEXT) VALUES (1, 1, 600000100, 0, 0, 1, 'S1', 'hello')");
                // Messages 1 to 4 were deleted on the target phone.
                string chatStorage = AddChatStorage(target,
                    "INSERT INTO Z_PRIMARYKEY (Z_ENT, Z_NAME, Z_MAX) VALUES (4, 'WAChatSession', 1), (9, 'WAMessage', 5)",
                    "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZMESSAGECOUNTER) VALUES (1, 0, '111@s.whatsapp.net', 'Ann', 2)",
                    "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZSORT, ZSTANZAID, ZTEXT) VALUES (5, 1, 600000000, 0, 0, 1, 'S0', 'earlier')");

                Assert.True(new WhatsAppToiOSTransfer(false, source.Path, target.Path).StartTransfer());

                // The phone hands out keys above Z_MAX, so none of them may be taken already.
                Assert.Equal(Sql.Scalar(chatStorage, "SELECT max(Z_PK) FROM ZWAMESSAGE"), Sql.Scalar(chatStorage, "SELECT Z_MAX FROM Z_PRIMARYKEY WHERE Z_NAME = 'WAMessage'"));
            }
        }

        [Fact]
        public void IosChatsAreWrittenIntoTheMsgstoreOfTheAndroidBackup()
        {
            using (var backup = new BackupFolder("14.0"))
            {
                AddChatStorage(backup,
                    "INSERT INTO ZWACHATSESSION (Z_PK, ZSESSIONTYPE, ZCONTACTJID, ZPARTNERNAME, ZLASTMESSAGEDATE) VALUES (1, 0, '111@s.whatsapp.net', 'Ann', 600000300), (2, 1, '222-333@g.us', 'Team', 600000500)",
                    "INSERT INTO ZWAGROUPINFO (Z_PK, ZCHATSESSION, ZCREATORJID) VALUES (1, 2, '222@s.whatsapp.net')",
                    "INSERT INTO ZWAGROUPMEMBER (Z_PK, ZCHATSESSION, ZISADMIN, ZMEMBERJID) VALUES (1, 2, 1, '222@s.whatsapp.net'), (2, 2, 0, '333@s.whatsapp.net')",
                    "INSERT INTO ZWAMESSAGE (Z_PK, ZCHATSESSION, ZMESSAGEDATE, ZISFROMME, ZMESSAGETYPE, ZSTANZAID, ZTEXT, ZFROMJID, ZTOJID, ZMEDIAITEM) VALUES " +
                        "(1, 1, 600000100, 0, 0, 'S1', 'hello', '111@s.whatsapp.net', NULL, NULL), (2, 1, 600000200, 1, 0, 'S2', 'see you', NULL, '111@s.whatsapp.net', NULL), " +
                        "(3, 1, 600000300, 0, 1, 'S3', 'beach', '111@s.whatsapp.net', NULL, 1), (4, 2, 600000400, 0, 10, 'S4', NULL, '222-333@g.us', NULL, NULL), " +
                        "(5, 2, 600000500, 0, 0, 'S5', 'hi team', '222-333@g.us', NULL, NULL)",
                    "INSERT INTO ZWAMEDIAITEM (Z_PK, ZMESSAGE, ZFILESIZE, ZMEDIALOCALPATH, ZTITLE, ZVCARDSTRING) VALUES (1, 3, 3, 'Media/111@s.whatsapp.net/x.jpg', 'beach', 'image/jpeg')");
                backup.AddFile(Domain, "Message/Media/111@s.whatsapp.net/x.jpg", new byte[] { 1, 2, 3 });
                string android = NewAndroidBackup();
                // The phone app's server is not there: uploading the result to the phone fails.
                var transfer = new WhatsAppToAndroidTransfer(false, "127.0.0.1:" + LocalServer.FreePort(), "serial", backup.Path, android);
                var steps = new List<TransferStepEnums>();
                transfer.CurrentStep += steps.Add;

                Assert.True(transfer.StartTransfer());

                Assert.Equal(new List<TransferStepEnums> { TransferStepEnums.StartWriteData, TransferStepEnums.StartRestore }, steps);
                var db = new AndroidWhatsAppDb(Path.Combine(android, "msgstore.db"));
                Assert.Equal(new[] { "Ann", "Team" }, db.GetChat_Lists().Select(c => c.subject));
                var friend = db.GetMessages("111@s.whatsapp.net");
                Assert.Equal(new[] { "hello", "see you", "beach" }, friend.Select(m => m.data));
                // Android types as calriVio.DB.WhatsApp's readers take them: 0 text, 1 image.
                Assert.Equal(new long[] { 0, 0, 1 }, friend.Select(m => m.media_wa_type));
                Assert.Equal("Media/WhatsApp Images/x.jpg", db.GetMessageMedia(friend[2]._id).file_path);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(Path.Combine(android, "Media", "111@s.whatsapp.net", "x.jpg")));
                // The group's empty system message is left out; the sender comes from the group's jid.
                var groupText = Assert.Single(db.GetMessages("222-333@g.us"));
                Assert.Equal("hi team", groupText.data);
                Assert.Equal("222@s.whatsapp.net", groupText.remote_resource);
                Assert.Equal(new[] { "222@s.whatsapp.net", "333@s.whatsapp.net" }, db.GetGroup_Participants("222-333@g.us").Select(p => p.jid));
            }
        }
    }
}
