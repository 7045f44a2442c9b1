using System.IO;
using System.Linq;
using calriVio.Core.Backup.DataExtract;
using calriVio.Social.iOS.WhatsApp.Merge;
using Tests.Database;
using Tests.iOSDb;
using Xunit;

namespace Tests.BackupMerge
{
    public class MergeWhatsAppTests
    {
        private const string Domain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";

        [Fact]
        public void TheChatDatabaseAndAPictureTheTargetLacksComeIntoTheTarget()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                const string database = "ChatStorage.sqlite", picture = "Message/Media/1/IMG_1.jpg";
                source.AddFile(Domain, database, new byte[] { 5, 6 }, MergeViberTests.MBFile(database, 2));
                source.AddFile(Domain, picture, new byte[] { 1, 2, 3 }, MergeViberTests.MBFile(picture, 3));
                target.AddFile(Domain, database, new byte[] { 7 }, MergeViberTests.MBFile(database, 1));

                Assert.True(new MergeWhatsApp(source.Path, target.Path).StartRecoveryData());

                var records = ManifestManage.Instence.ReadManifestDataList(target.Path, r => r.Domain == Domain);
                Assert.Equal(new byte[] { 5, 6 }, File.ReadAllBytes(records.Single(r => r.FilePath == database).FileBackUpPath));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(records.Single(r => r.FilePath == picture).FileBackUpPath));
            }
        }

        [Fact]
        public void APictureTheTargetManifestCannotRecordMakesTheMergeFail()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                const string database = "ChatStorage.sqlite", picture = "Message/Media/1/IMG_1.jpg";
                source.AddFile(Domain, database, new byte[] { 5, 6 }, MergeViberTests.MBFile(database, 2));
                source.AddFile(Domain, picture, new byte[] { 1, 2, 3 }, MergeViberTests.MBFile(picture, 3));
                target.AddFile(Domain, database, new byte[] { 7 }, MergeViberTests.MBFile(database, 1));
                // The target's manifest takes no new row, as on a full disk.
                DbContextTests.Run(Path.Combine(target.Path, "Manifest.db"), "CREATE TRIGGER Full BEFORE INSERT ON Files BEGIN SELECT RAISE(ABORT, 'database or disk is full'); END");

                Assert.False(new MergeWhatsApp(source.Path, target.Path).StartRecoveryData());
            }
        }
    }
}
