using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Core.Backup.DataExtract;
using calriVio.DB.Viber;
using calriVio.Social.iOS.Viber.Merge;
using calriVio.Utilities.Plist;
using Tests.BackupExtract;
using Tests.Database;
using Tests.iOSDb;
using Tests.ViberDb;
using Xunit;

namespace Tests.BackupMerge
{
    /// <summary>
    /// Viber's chats of one iOS 15 backup merged into another: the database replaces the target's,
    /// the attachments the target lacks are added, and the target's index follows.
    /// </summary>
    public class MergeViberTests
    {
        private const string Domain = "AppDomainGroup-group.viber.share.container";
        private const string Database = "com.viber/database/Contacts.data";
        private const string Picture = "com.viber/Attachments/IMG_1.jpg";

        internal static byte[] MBFile(string path, long size, int mode = 0x81A4)
        {
            return PListReadWrite.writeBinary(new Dictionary<string, object>()
            {
                { "$archiver", "NSKeyedArchiver" },
                { "$version", 100000 },
                { "$top", new Dictionary<string, object>() { { "root", ManifestManageTests.Uid(1) } } },
                { "$objects", new List<object>()
                    {
                        "$null",
                        new Dictionary<string, object>()
                        {
                            { "$class", ManifestManageTests.Uid(3) }, { "Mode", mode }, { "Size", size }, { "ProtectionClass", 3 },
                            { "InodeNumber", 90L }, { "UserID", 501 }, { "GroupID", 501 }, { "LastModified", 1650000000 },
                            { "RelativePath", ManifestManageTests.Uid(2) },
                        },
                        path,
                        ManifestManageTests.Class("MBFile", "NSObject"),
                    }
                },
            });
        }

        /// <summary>
        /// The backup's manifest takes no new row, as on a full disk.
        /// </summary>
        internal static void FillManifest(BackupFolder backup)
        {
            DbContextTests.Run(Path.Combine(backup.Path, "Manifest.db"), "CREATE TRIGGER Full BEFORE INSERT ON Files BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");
        }

        private static void Add(BackupFolder backup, string path, byte[] content)
        {
            backup.AddFile(Domain, path, content, MBFile(path, content.Length));
        }

        [Fact]
        public void TheChatsAndAttachmentsOfTheSourceBackupComeIntoTheTarget()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                byte[] chats = File.ReadAllBytes(iOSViberTests.ChatDb());
                Add(source, Database, chats);
                Add(source, Picture, new byte[] { 1, 2, 3 });
                Add(target, Database, File.ReadAllBytes(iOSViberTests.NewViberDb()));

                Assert.True(new MergeViber(source.Path, target.Path).StartRecoveryData());

                var records = ManifestManage.Instence.ReadManifestDataList(target.Path, r => r.Domain == Domain);
                var database = records.Single(r => r.FilePath == Database);
                Assert.Equal(chats.Length, database.MbFileRecord.FileLength);
                Assert.Equal(new[] { "hello Anna", "see photo" },
                    new iOSViber(database.FileBackUpPath).GetViberConversationList().Single(c => c.RowId == 21).MsgModelList.OrderBy(m => m.RowId).Select(m => m.MsgText));

                var picture = records.Single(r => r.FilePath == Picture);
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(picture.FileBackUpPath));
                Assert.Equal(3, picture.MbFileRecord.FileLength);
                Assert.True(picture.MbFileRecord.is_regular_file());
            }
        }

        [Fact]
        public void AnAttachmentMissingFromTheSourceIsNotListedInTheTarget_ItsFolderIs()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                const string folder = "com.viber/Attachments";
                const string missing = "com.viber/Attachments/IMG_2.jpg";
                Add(source, Database, File.ReadAllBytes(iOSViberTests.ChatDb()));
                source.AddFile(Domain, folder, null, MBFile(folder, 0, 0x41ED));
                source.AddFile(Domain, missing, null, MBFile(missing, 3));
                Add(target, Database, File.ReadAllBytes(iOSViberTests.NewViberDb()));

                Assert.True(new MergeViber(source.Path, target.Path).StartRecoveryData());

                var paths = ManifestManage.Instence.ReadManifestDataList(target.Path, r => r.Domain == Domain).Select(r => r.FilePath).ToList();
                Assert.Contains(folder, paths);
                Assert.DoesNotContain(missing, paths);
            }
        }

        [Fact]
        public void AnAttachmentTheTargetManifestCannotRecordMakesTheMergeFail()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                Add(source, Database, File.ReadAllBytes(iOSViberTests.ChatDb()));
                Add(source, Picture, new byte[] { 1, 2, 3 });
                Add(target, Database, File.ReadAllBytes(iOSViberTests.NewViberDb()));
                FillManifest(target);

                Assert.False(new MergeViber(source.Path, target.Path).StartRecoveryData());
            }
        }

        [Fact]
        public void ABackupWithoutViberLeavesTheTargetAsItWas()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                Add(source, Picture, new byte[] { 1 });
                Add(target, Database, new byte[] { 7 });

                Assert.False(new MergeViber(source.Path, target.Path).StartRecoveryData());
                Assert.Equal(new[] { Database }, ManifestManage.Instence.ReadManifestDataList(target.Path).Select(r => r.FilePath));
            }
        }
    }
}
