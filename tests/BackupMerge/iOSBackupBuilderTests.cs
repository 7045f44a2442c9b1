using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using calriVio.Core.CloneMerge;
using calriVio.DB.iOSDbManage;
using calriVio.DBv15.Entity.BookmarkEntity;
using calriVio.DBv15.Entity.MessageEntity;
using calriVio.DBv15.Entity.NoteEntity.New;
using Tests.iOSDb;
using Xunit;
using Calls = calriVio.DBv15.Entity.CallHistoryEntity;

namespace Tests.BackupMerge
{
    /// <summary>
    /// Two iOS 15 backups merged into one: the target keeps its messages and notes and gains the
    /// source's, read back through the target's own readers.
    /// </summary>
    public class iOSBackupBuilderTests : IClassFixture<ReadersRegistered>
    {
        private const string Notes = "AppDomainGroup-group.com.apple.notes";

        /// <summary>
        /// CREATE TABLE statements with the columns of the iOS 15 entities, the key first.
        /// </summary>
        private static string[] Tables(params Type[] entities)
        {
            return entities.Select(t => "CREATE TABLE " + t.Name + " (" + string.Join(", ", t.GetProperties()
                .OrderBy(p => p.Name == "ROWID" || p.Name == "Z_PK" ? 0 : 1)
                .Select(p => p.Name == "ROWID" || p.Name == "Z_PK" ? p.Name + " INTEGER PRIMARY KEY" : p.Name)) + ")").ToArray();
        }

        private static void AddMessages(BackupFolder backup, string address, string text, params string[] more)
        {
            backup.AddDatabase("HomeDomain", "Library/SMS/sms.db", Tables(typeof(chat), typeof(handle), typeof(chat_handle_join), typeof(message), typeof(chat_message_join), typeof(attachment), typeof(message_attachment_join))
                .Concat(new[]
                {
                    $"INSERT INTO chat (ROWID, guid, chat_identifier, service_name) VALUES (1, 'iMessage;-;{address}', '{address}', 'iMessage')",
                    $"INSERT INTO handle (ROWID, id, service) VALUES (1, '{address}', 'iMessage')",
                    "INSERT INTO chat_handle_join VALUES (1, 1)",
                    $"INSERT INTO message (ROWID, guid, text, handle_id, service, date, is_from_me) VALUES (1, 'G-{address}', '{text}', 1, 'iMessage', 653529600000000000, 0)",
                    "INSERT INTO chat_message_join (chat_id, message_id, message_date) VALUES (1, 1, 653529600000000000)",
                }).Concat(more).ToArray());
        }

        /// <summary>
        /// A bookmarks store with a root folder (id 1) and the given rows of
        /// (id, parent, type, title, url).
        /// </summary>
        private static void AddBookmarks(BackupFolder backup, params string[] rows)
        {
            backup.AddDatabase("HomeDomain", "Library/Safari/Bookmarks.db", Tables(typeof(bookmarks), typeof(bookmark_title_words), typeof(folder_ancestors))
                .Select(t => t.Replace("(id,", "(id INTEGER PRIMARY KEY,"))
                .Concat(new[] { "INSERT INTO bookmarks (id, special_id, parent, type, title, deletable, order_index) VALUES (1, 0, NULL, 1, 'Root', 1, 0)" })
                .Concat(rows.Select(r => "INSERT INTO bookmarks (id, parent, type, title, url, special_id, deletable, order_index) VALUES (" + r + ", 0, 1, 0)")).ToArray());
        }

        /// <summary>
        /// A notes store with one account, one folder and one note with its data.
        /// </summary>
        private static void AddNotes(BackupFolder backup, string folder, string note)
        {
            backup.AddDatabase(Notes, "NoteStore.sqlite", Tables(typeof(ZICCLOUDSYNCINGOBJECT), typeof(ZICNOTEDATA))
                .Concat(new[]
                {
                    // A column of the phone's store that the reader selects and the entity lacks.
                    "ALTER TABLE ZICCLOUDSYNCINGOBJECT ADD COLUMN ZSTATE1 INTEGER",
                    "CREATE TABLE Z_PRIMARYKEY (Z_ENT INTEGER PRIMARY KEY, Z_NAME VARCHAR, Z_SUPER INTEGER, Z_MAX INTEGER)",
                    "INSERT INTO Z_PRIMARYKEY VALUES (1, 'ICCloudSyncingObject', 0, 3), (2, 'ICAccount', 1, 0), (3, 'ICFolder', 1, 0), (4, 'ICNote', 1, 0), (5, 'ICNoteData', 0, 1)",
                    "INSERT INTO ZICCLOUDSYNCINGOBJECT (Z_PK, Z_ENT, ZIDENTIFIER, ZNAME) VALUES (1, 2, 'LocalAccount', 'On My iPhone')",
                    $"INSERT INTO ZICCLOUDSYNCINGOBJECT (Z_PK, Z_ENT, ZIDENTIFIER, ZTITLE2, ZOWNER) VALUES (2, 3, 'F-{folder}', '{folder}', 1)",
                    $"INSERT INTO ZICCLOUDSYNCINGOBJECT (Z_PK, Z_ENT, ZIDENTIFIER, ZTITLE1, ZFOLDER, ZACCOUNT3, ZNOTEDATA) VALUES (3, 4, 'N-{note}', '{note}', 2, 1, 1)",
                    $"INSERT INTO ZICNOTEDATA (Z_PK, Z_ENT, ZNOTE, ZDATA) VALUES (1, 5, 3, x'0102')",
                }).ToArray());
        }

        /// <summary>
        /// A call history store with the given rows; Z_PRIMARYKEY holds CallRecord and Handle.
        /// </summary>
        private static void AddCalls(BackupFolder backup, params string[] rows)
        {
            backup.AddDatabase("HomeDomain", "Library/CallHistoryDB/CallHistory.storedata", Tables(typeof(Calls.ZCALLRECORD), typeof(Calls.ZHANDLE), typeof(Calls.Z_2REMOTEPARTICIPANTHANDLES), typeof(Calls.Z_PRIMARYKEY))
                // A column of the phone's store that the reader selects and the entity lacks.
                .Concat(new[] { "ALTER TABLE ZCALLRECORD ADD COLUMN ZCALL_CATEGORY INTEGER" }).Concat(rows).ToArray());
        }

        /// <summary>
        /// Runs a step of the call history copy from one backup's store into another's.
        /// </summary>
        private static bool CopyCalls(string step, BackupFolder source, BackupFolder target, out iOSDbFactory targetDb)
        {
            var sourceDb = new iOSDbFactory(source.Path);
            targetDb = new iOSDbFactory(target.Path);
            try
            {
                var dal = Activator.CreateInstance(typeof(iOSBackupBuilder).Assembly.GetType("calriVio.Core.CloneMerge.iOSDbRecoveryData.CallHistory.CallHistoryDAL"),
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, new object[] { sourceDb.CallHistory, targetDb.CallHistory }, null);
                return (bool)dal.GetType().GetMethod(step, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dal, null);
            }
            finally
            {
                sourceDb.CloseDb();
            }
        }

        [Fact]
        public void ACallHistoryCopy_ReportsAFailedCloneAndKeepsTheHandleCounterOfAMergeWithoutHandles()
        {
            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                AddCalls(source, "INSERT INTO ZCALLRECORD (Z_PK, Z_ENT, ZADDRESS, ZDATE, ZDURATION) VALUES (1, 2, x'2B34363730313131', 653529600, 30)");
                AddCalls(target, "INSERT INTO Z_PRIMARYKEY VALUES (2, 'CallRecord', 0, 1), (3, 'Handle', 0, 2)",
                    "INSERT INTO ZCALLRECORD (Z_PK, Z_ENT, ZADDRESS) VALUES (1, 2, x'2B34363730323232')",
                    "INSERT INTO ZHANDLE (Z_PK, Z_ENT, ZTYPE, ZNORMALIZEDVALUE) VALUES (1, 3, 2, '+4670222'), (2, 3, 2, '+4670333')");

                // The source call has no join row, so the merge inserts no handle.
                Assert.True(CopyCalls("InsertDataBaseTables", source, target, out var merged));
                try
                {
                    Assert.Equal(2, merged.CallHistory.GetZCALLRECORD().Count);
                    Assert.Equal(new long?[] { 2, 2 }, merged.CallHistory.getPRIMARYKEY().OrderBy(k => k.Z_ENT).Select(k => k.Z_MAX));
                }
                finally
                {
                    merged.CloseDb();
                }
            }

            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                // A call table without the columns the reader selects cannot be read.
                AddCalls(source, "DROP TABLE ZCALLRECORD", "CREATE TABLE ZCALLRECORD (Z_PK INTEGER PRIMARY KEY, Z_ENT INTEGER, ZADDRESS BLOB)");
                AddCalls(target, "INSERT INTO Z_PRIMARYKEY VALUES (2, 'CallRecord', 0, 0), (3, 'Handle', 0, 0)");

                Assert.False(CopyCalls("CloneDataBaseTables", source, target, out var cloned));
                cloned.CloseDb();
            }
        }

        [Fact]
        public void ACallHistoryMerge_KeepsEveryParticipantOfAGroupCall()
        {
            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                AddCalls(source, "INSERT INTO ZCALLRECORD (Z_PK, Z_ENT, ZADDRESS, ZDATE, ZDURATION) VALUES (1, 2, x'2B34363730313131', 653529600, 30)",
                    "INSERT INTO ZHANDLE (Z_PK, Z_ENT, ZTYPE, ZNORMALIZEDVALUE) VALUES (1, 3, 2, '+4670111'), (2, 3, 2, '+4670222')",
                    "INSERT INTO Z_2REMOTEPARTICIPANTHANDLES (Z_2REMOTEPARTICIPANTCALLS, Z_3REMOTEPARTICIPANTHANDLES) VALUES (1, 1), (1, 2)");
                AddCalls(target, "INSERT INTO Z_PRIMARYKEY VALUES (2, 'CallRecord', 0, 0), (3, 'Handle', 0, 0)");

                Assert.True(CopyCalls("InsertDataBaseTables", source, target, out var merged));
                try
                {
                    Assert.Equal(new[] { "+4670111", "+4670222" }, merged.CallHistory.GetZHANDLES().OrderBy(h => h.Z_PK).Select(h => h.ZNORMALIZEDVALUE));
                    Assert.Equal(new long[] { 1, 2 }, merged.CallHistory.GetZ_2REMOTEPARTICIPANTHANDLES().Where(j => j.Z_2REMOTEPARTICIPANTCALLS == 1).Select(j => j.Z_3REMOTEPARTICIPANTHANDLES).OrderBy(h => h));
                }
                finally
                {
                    merged.CloseDb();
                }
            }
        }

        [Fact]
        public void MergesTheMessagesAndNotesOfOneBackupIntoAnother()
        {
            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                AddMessages(source, "+4670111", "See you at eight");
                AddNotes(source, "Trips", "Packing list");
                AddMessages(target, "+4670222", "Call me");
                AddNotes(target, "Trips", "Tickets");

                Assert.True(new iOSBackupBuilder(false).StartBuild(source.Path, source.Path, null, target.Path, new CancellationTokenSource()));

                var merged = new iOSDbFactory(target.Path);
                try
                {
                    Assert.Equal(new[] { "Call me", "See you at eight" }, merged.Message.GetMessage().OrderBy(m => m.ROWID).Select(m => m.text));
                    Assert.Equal(new[] { "+4670222", "+4670111" }, merged.Message.GetChat().OrderBy(c => c.ROWID).Select(c => c.chat_identifier));

                    var objects = merged.Note.GetNoteObject();
                    var folder = objects.Single(o => o.ZTITLE2 == "Trips");
                    var notes = objects.Where(o => o.ZTITLE1 != null).OrderBy(o => o.Z_PK).ToList();
                    Assert.Equal(new[] { "Tickets", "Packing list" }, notes.Select(n => n.ZTITLE1));
                    // The source note joins the target's folder and account, with its own data.
                    Assert.Equal(folder.Z_PK, notes[1].ZFOLDER);
                    Assert.Equal(1, notes[1].ZACCOUNT3);
                    Assert.Equal(new byte[] { 1, 2 }, merged.Note.GetNOTEDATA().Single(d => d.Z_PK == notes[1].ZNOTEDATA).ZDATA);
                    Assert.Equal(notes[1].Z_PK, merged.Note.GetPRIMARYKEY().Single(k => k.Z_NAME == "ICCloudSyncingObject").Z_MAX);
                }
                finally
                {
                    merged.CloseDb();
                }
            }
        }

        [Fact]
        public void AMergeCarriesAnOutgoingMessageThatHasNoHandle()
        {
            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                AddMessages(source, "+4670111", "See you at eight",
                    "INSERT INTO message (ROWID, guid, text, handle_id, service, date, is_from_me) VALUES (2, 'G-out', 'On my way', 0, 'iMessage', 653529700000000000, 1)",
                    "INSERT INTO chat_message_join (chat_id, message_id, message_date) VALUES (1, 2, 653529700000000000)");
                AddMessages(target, "+4670222", "Call me");

                Assert.True(new iOSBackupBuilder(false).StartBuild(source.Path, source.Path, null, target.Path, new CancellationTokenSource()));

                var merged = new iOSDbFactory(target.Path);
                try
                {
                    Assert.Equal(new[] { "Call me", "See you at eight", "On my way" }, merged.Message.GetMessage().OrderBy(m => m.ROWID).Select(m => m.text));
                }
                finally
                {
                    merged.CloseDb();
                }
            }
        }

        [Fact]
        public void AnInsertedMessage_CarriesItsAttachmentBytes_WhenItsPathHasADoubledSlash()
        {
            using (var target = new BackupFolder("15.4.1"))
            {
                AddMessages(target, "+4670222", "Call me");
                string photo = Path.Combine(target.Path, "photo.jpg");
                File.WriteAllBytes(photo, new byte[] { 7, 8, 9 });
                var message = new calriVio.Core.Backup.Model.MessageModel { MsgText = "Photo", Address = "+4670111", IsAttachments = true };
                message.AttachmentList.Add(new calriVio.Core.Backup.Model.AttachmentModel { AttGUID = "A-1", MimeType = "image/jpeg", TransferName = "IMG_0001.jpg", FileName = "~/Library/SMS/Attachments/ab/12/A-1//IMG_0001.jpg", AttaUrl = photo });
                var chat = new calriVio.Core.Backup.Model.SMSChatModel { ChatGuid = "iMessage;-;+4670111", ContactName = "+4670111" };
                chat.MsgModelList.Add(message);

                Assert.True(new iOSBackupBuilder(false).StartBuild(new System.Collections.Generic.Dictionary<PhoneTrans.Enums.DeviceData.MenuItemCategory, System.Collections.Generic.List<object>> { { PhoneTrans.Enums.DeviceData.MenuItemCategory.Message, new System.Collections.Generic.List<object> { chat } } }, target.Path));

                string key = BackupFolder.FileKey("MediaDomain", "Library/SMS/Attachments/ab/12/A-1/IMG_0001.jpg");
                Assert.Equal(new byte[] { 7, 8, 9 }, File.ReadAllBytes(Path.Combine(target.Path, key.Substring(0, 2), key)));
            }
        }

        [Fact]
        public void AMergeAddsASourceFolderTheTargetLacks_WithItsBookmark()
        {
            using (var source = new BackupFolder("15.4.1"))
            using (var target = new BackupFolder("15.4.1"))
            {
                AddBookmarks(source, "2, 1, 1, 'Work', NULL", "3, 2, 0, 'Docs', 'https://docs.example'");
                AddBookmarks(target, "2, 1, 0, 'News', 'https://news.example'");

                Assert.True(new iOSBackupBuilder(false).StartBuild(source.Path, source.Path, null, target.Path, new CancellationTokenSource()));

                var merged = new iOSDbFactory(target.Path);
                try
                {
                    var rows = merged.BookMark.GetBookMarks();
                    var work = rows.Single(b => b.title == "Work");
                    Assert.Equal(1, work.parent);
                    Assert.Equal(work.id, rows.Single(b => b.title == "Docs").parent);
                    Assert.Contains(merged.BookMark.GetFolderAncestors(), a => a.folder_id == work.id && a.ancestor_id == 1);
                }
                finally
                {
                    merged.CloseDb();
                }
            }
        }

        [Fact]
        public void ACloneIntoABackupWithoutCallHistory_GivesItTheEmptyCallAndSafariHistoryStores()
        {
            using (var source = new BackupFolder("15.5"))
            using (var target = new BackupFolder("15.4.1"))
            {
                Assert.True(new iOSBackupBuilder(true).StartBuild(source.Path, source.Path, null, target.Path, new CancellationTokenSource()));

                // The shipped templates lie where the target's own readers look for them.
                var cloned = new iOSDbFactory(target.Path);
                try
                {
                    Assert.Empty(cloned.CallHistory.GetZCALLRECORD());
                    Assert.Equal(new[] { "CallRecord", "Handle" }, cloned.CallHistory.getPRIMARYKEY().Select(k => k.Z_NAME));
                    Assert.Empty(cloned.SafariHistory.GetHistoryItems());
                }
                finally
                {
                    cloned.CloseDb();
                }
                Assert.True(File.Exists(System.IO.Path.Combine(target.Path, "a3", "a3388bc3048d99c38f0f6c485177ebcc64de0514")));
            }
        }

        [Fact]
        public void ACloneCarriesTheSourcesHomeScreenLayout()
        {
            using (var source = new BackupFolder("15.5"))
            using (var target = new BackupFolder("15.4.1"))
            {
                source.AddFile("HomeDomain", "Library/SpringBoard/IconState.plist", new byte[] { 1, 2 });
                string layout = target.AddFile("HomeDomain", "Library/SpringBoard/IconState.plist", new byte[] { 9 });

                Assert.True(new iOSBackupBuilder(true).StartBuild(source.Path, source.Path, null, target.Path, new CancellationTokenSource()));

                Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(layout));
            }
        }
    }
}
