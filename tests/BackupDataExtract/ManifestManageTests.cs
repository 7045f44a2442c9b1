using System.IO;
using System.Linq;
using calriVio.Service.iTunesBackup.DataExtract;
using Tests.BackupDecryption;
using Tests.BackupExtract;
using Tests.iOSDb;
using Xunit;

namespace Tests.BackupDataExtract
{
    /// <summary>
    /// The files of an iTunes backup as the app services list them (calriVio.Service.iTunesBackup.DataExtract), from the index that the
    /// backup's iOS version keeps: Manifest.db from iOS 10 on, Manifest.mbdb before.
    /// </summary>
    public class ManifestManageTests
    {
        [Fact]
        public void ListsTheFilesOfABackupFromItsManifestDb()
        {
            using (var backup = new BackupFolder("12.4"))
            {
                string stored = backup.AddFile("AppDomain-net.whatsapp.WhatsApp", "Documents/ChatStorage.sqlite", new byte[] { 1, 2 });
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");

                var files = ManifestManage.Instence.ReadManifestDataList(backup.Path).OrderBy(f => f.FileDomain).ToList();

                Assert.Equal(new[] { "AppDomain-net.whatsapp.WhatsApp", "HomeDomain" }, files.Select(f => f.FileDomain));
                Assert.Equal(stored, files[0].FileBackUpPath);
                Assert.Equal("ChatStorage.sqlite", files[0].FileName);
                Assert.Equal(2, files[0].FileSize);
                Assert.Equal("Library/SMS/sms.db", ManifestManage.Instence.GetSignleFileRecord(backup.Path, BackupFolder.FileKey("HomeDomain", "Library/SMS/sms.db")).Path);
            }
        }

        [Fact]
        public void ListsTheFilesOfAnOldBackupFromItsManifestMbdb()
        {
            using (var backup = BackupExtract.ManifestManageTests.OldBackup(out _))
            {
                string key = BackupFolder.FileKey("HomeDomain", "Library/SMS/sms.db");
                File.WriteAllBytes(Path.Combine(backup.Path, key), new byte[5]);

                var files = ManifestManage.Instence.ReadManifestDataList(backup.Path, r => r.Domain == "HomeDomain");

                var sms = files.Single();
                Assert.Equal("Library/SMS/sms.db", sms.FilePath);
                Assert.Equal(Path.Combine(backup.Path, key), sms.FileBackUpPath);
                Assert.Equal(5, sms.MbFileRecord.FileLength);
                Assert.True(sms.MbFileRecord.is_regular_file());
                Assert.True(ManifestManage.Instence.ReadManifestDataList(backup.Path, r => r.Domain == "MediaDomain").Single().MbFileRecord.is_directory());
            }
        }

        [Fact]
        public void DeletingDomainsFromAnEncryptedBackupsManifest_ReportsThatNothingWasDeleted()
        {
            using (var backup = new BackupFolder("12.4"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db");
                // Its Manifest.db cannot be read without the password.
                DecriptionAbove4Tests.Encrypt(backup.Path);

                Assert.False(ManifestManage.Instence.DeleteDomains(backup.Path, "domain NOT in ('AppDomain-net.whatsapp.WhatsApp')"));
            }
        }
    }
}
