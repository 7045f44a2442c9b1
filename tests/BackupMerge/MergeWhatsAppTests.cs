using System.IO;
using System.Linq;
using calriVio.Core.Backup.DataExtract;
using calriVio.Social.iOS.WhatsApp.Merge;
using Tests.iOSDb;
using Xunit;

namespace Tests.BackupMerge
{
    public class MergeWhatsAppTests
    {
        private const string Domain = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";
        private const string Database = "ChatStorage.sqlite", Picture = "Message/Media/1/IMG_1.jpg";

        /// <summary>
        /// The source holds the chat database and a picture; the target holds an older database.
        /// </summary>
        private static void AddChats(BackupFolder source, BackupFolder target)
        {
            source.AddFile(Domain, Database, new byte[] { 5, 6 }, MergeViberTests.MBFile(Database, 2));
            source.AddFile(Domain, Picture, new byte[] { 1, 2, 3 }, MergeViberTests.MBFile(Picture, 3));
            target.AddFile(Domain, Database, new byte[] { 7 }, MergeViberTests.MBFile(Database, 1));
        }

        [Fact]
        public void TheChatDatabaseAndAPictureTheTargetLacksComeIntoTheTarget()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                AddChats(source, target);

                Assert.True(new MergeWhatsApp(source.Path, target.Path).StartRecoveryData());

                var records = ManifestManage.Instence.ReadManifestDataList(target.Path, r => r.Domain == Domain);
                Assert.Equal(new byte[] { 5, 6 }, File.ReadAllBytes(records.Single(r => r.FilePath == Database).FileBackUpPath));
                Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(records.Single(r => r.FilePath == Picture).FileBackUpPath));
            }
        }

        [Fact]
        public void APictureTheTargetManifestCannotRecordMakesTheMergeFail()
        {
            using (var source = new BackupFolder("15.0"))
            using (var target = new BackupFolder("15.0"))
            {
                AddChats(source, target);
                MergeViberTests.FillManifest(target);

                Assert.False(new MergeWhatsApp(source.Path, target.Path).StartRecoveryData());
            }
        }
    }
}
