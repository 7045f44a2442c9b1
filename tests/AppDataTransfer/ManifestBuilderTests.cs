using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.AppDataTransfer;
using calriVio.Service.iTunesBackup.DataExtract;
using Tests.iOSDb;
using Xunit;

namespace Tests.AppDataTransfer
{
    /// <summary>
    /// An app's files put into an iTunes backup as the app data restores put them (calriVio.Service.iTunesBackup.AppDataTransfer's
    /// ManifestBuilder), and the backup's index read back as the app services read it (calriVio.Service.iTunesBackup.DataExtract).
    /// </summary>
    public class ManifestBuilderTests
    {
        private static ManifestDataModel File(string domain, string path, string source)
        {
            return new ManifestDataModel(new MBFileRecord() { Domain = domain, Path = path }) { FileBackUpPath = source, IsFile = source != null, IsFileExist = source != null };
        }

        [Fact]
        public void AppFilesAddedToABackup_AreStoredUnderTheirKeys_AndListedInItsManifest()
        {
            using (var backup = new BackupFolder("14.2"))
            {
                backup.AddFile("HomeDomain", "Library/SMS/sms.db", new byte[] { 9 });
                string notes = Path.Combine(backup.Path, "notes.source");
                string shared = Path.Combine(backup.Path, "shared.source");
                System.IO.File.WriteAllText(notes, "my notes");
                System.IO.File.WriteAllText(shared, "shared");
                var files = new Dictionary<string, List<ManifestDataModel>>()
                {
                    { "com.example.notes", new List<ManifestDataModel>()
                        {
                            File("AppDomain-com.example.notes", "Documents/notes.txt", notes),
                            File("AppDomain-com.example.notes", "Documents", null),
                            File("AppDomainGroup-group.com.example.notes", "Library/shared.db", shared),
                        } },
                };

                ManifestBuilder.Instance.CreateBackup(backup.Path, files, true);

                string notesKey = BackupFolder.FileKey("AppDomain-com.example.notes", "Documents/notes.txt");
                string sharedKey = BackupFolder.FileKey("AppDomainGroup-group.com.example.notes", "Library/shared.db");
                Assert.Equal("my notes", System.IO.File.ReadAllText(Path.Combine(backup.Path, notesKey.Substring(0, 2), notesKey)));
                Assert.Equal("shared", System.IO.File.ReadAllText(Path.Combine(backup.Path, sharedKey.Substring(0, 2), sharedKey)));
                var listed = ManifestManage.Instence.ReadManifestDataList(backup.Path).ToDictionary(f => (f.FileDomain, f.FilePath));
                Assert.Equal(4, listed.Count);
                Assert.True(listed.ContainsKey(("HomeDomain", "Library/SMS/sms.db")));
                var stored = listed[("AppDomain-com.example.notes", "Documents/notes.txt")];
                Assert.True(stored.IsFile);
                Assert.Equal("my notes", System.IO.File.ReadAllText(stored.FileBackUpPath));
                Assert.Equal("shared", System.IO.File.ReadAllText(listed[("AppDomainGroup-group.com.example.notes", "Library/shared.db")].FileBackUpPath));
                Assert.False(listed[("AppDomain-com.example.notes", "Documents")].IsFile);
            }
        }
    }
}
