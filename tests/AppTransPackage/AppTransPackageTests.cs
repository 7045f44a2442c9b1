using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.AppTransPackage;
using calriVio.Utilities.ZIP;
using calriVio.Utilities.Plist;
using Xunit;

namespace Tests.AppTransPackage
{
    /// <summary>
    /// Install packages as the install and restore screens sort them, and AppTrans packages: an
    /// app's files from a backup packed with their names coded, and read back as backup records.
    /// </summary>
    public class AppTransPackageTests
    {
        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static string Zip(string folder, string name, params (string Entry, string Text)[] entries)
        {
            string path = Path.Combine(folder, name);
            using (var zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
            {
                foreach (var entry in entries)
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(entry.Entry).Open()))
                        writer.Write(entry.Text);
                }
            }
            return path;
        }

        [Fact]
        public void PackagesAreSortedByKind_AndABundlesPackageIsTakenOut()
        {
            string folder = NewFolder();
            string ipa = Zip(folder, "Notes.ipa", ("Payload/Notes.app/Info.plist", "plist"));
            string apk = Zip(folder, "notes.apk", ("AndroidManifest.xml", "manifest"));
            string iPhoneBundle = Zip(folder, "Notes.apptrans", ("Container/Documents/a.txt", "data"), ("app/Notes.ipa", "the ipa"));
            string androidBundle = Zip(folder, "notes.apptrans.zip", ("notes.apk", "the apk"));
            string other = Zip(folder, "photos.zip", ("a.jpg", "jpeg"));
            var analyse = new AnalysePack();

            var packages = analyse.Analyse(new List<string>() { ipa, apk, iPhoneBundle, androidBundle, other });

            Assert.Equal(new[] { ipa }, packages[PackFileEunm.IPA]);
            Assert.Equal(new[] { apk }, packages[PackFileEunm.APK]);
            Assert.Equal(new[] { iPhoneBundle }, packages[PackFileEunm.IPhonePack]);
            Assert.Equal(new[] { androidBundle }, packages[PackFileEunm.AndroidPack]);
            Assert.Equal(new[] { other }, packages[PackFileEunm.unknown]);
            Assert.Empty(packages[PackFileEunm.XAPK]);

            Assert.True(analyse.HasAppData(iPhoneBundle));
            Assert.False(analyse.HasAppData(androidBundle));
            string taken = analyse.ExtrationSignleFile(iPhoneBundle, NewFolder());
            Assert.Equal("Notes.ipa", Path.GetFileName(taken));
            Assert.Equal("the ipa", File.ReadAllText(taken));
        }

        [Fact]
        public void AFileThatIsNoPackageNorZip_IsSortedAsUnknown()
        {
            string folder = NewFolder();
            string apk = Zip(folder, "notes.apk", ("AndroidManifest.xml", "manifest"));
            string text = Path.Combine(folder, "readme.txt");
            File.WriteAllText(text, "not a package");

            var packages = new AnalysePack().Analyse(new List<string>() { apk, text });

            Assert.Equal(new[] { apk }, packages[PackFileEunm.APK]);
            Assert.Equal(new[] { text }, packages[PackFileEunm.unknown]);
        }

        [Fact]
        public void AnAppTransPackage_ExtractsToTheFilesItWasPackedFrom()
        {
            string backup = NewFolder();
            var files = new Dictionary<(string Domain, string Path), string>()
            {
                { ("AppDomain-com.example.notes", "Documents/notes.txt"), "my notes" },
                { ("AppDomain-com.example.notes", "Library/Preferences/com.example.notes.plist"), "settings" },
                { ("AppDomainGroup-group.com.example.notes", "Library/shared.db"), "shared" },
            };
            var models = new List<ManifestDataModel>();
            foreach (var file in files)
            {
                string stored = Path.Combine(backup, Path.GetRandomFileName());
                File.WriteAllText(stored, file.Value);
                models.Add(new ManifestDataModel(new MBFileRecord() { Domain = file.Key.Domain, Path = file.Key.Path }) { FileBackUpPath = stored, IsFile = true, IsFileExist = true });
            }
            models.Add(new ManifestDataModel(new MBFileRecord() { Domain = "AppDomain-com.example.notes", Path = "Documents" }));
            string staging = NewFolder();
            PListReadWrite.writeBinary(new Dictionary<string, object>() { { "softwareVersionBundleId", "com.example.notes" } }, Path.Combine(staging, "iTunesMetadata.plist"));
            string package = Path.Combine(NewFolder(), "Notes.apptrans");

            var service = new AppTransPackageService();
            service.CreateAppTransMapPackage(models, staging, package);

            var metadata = new Dictionary<string, object>();
            var extracted = new AppTransPackageService().ExtractPackage(package, NewFolder(), ref metadata);

            Assert.Equal("com.example.notes", metadata["softwareVersionBundleId"]);
            var read = extracted.Where(m => m.IsFile).ToDictionary(m => (m.FileDomain, m.FilePath), m => File.ReadAllText(m.FileBackUpPath));
            Assert.Equal(files.OrderBy(f => f.Key.Path), read.OrderBy(f => f.Key.FilePath));
            Assert.Contains(extracted, m => !m.IsFile && m.FilePath == "Documents");
        }

        [Fact]
        public void AnAppTransPackageCutShort_FailsToExtract()
        {
            string staging = NewFolder();
            File.WriteAllText(Path.Combine(staging, "a.txt"), new string('a', 1000));
            File.WriteAllText(Path.Combine(staging, "b.txt"), new string('b', 1000));
            string package = Path.Combine(NewFolder(), "Notes.apptrans");
            new FolderToPackTool().CompressFolder(staging, package);
            // A tar entry of 1000 bytes takes 1536; the package ends inside the second entry.
            using (var stream = File.OpenWrite(package))
                stream.SetLength(1536 + 300);

            var metadata = new Dictionary<string, object>();
            Assert.ThrowsAny<System.Exception>(() => new AppTransPackageService().ExtractPackage(package, NewFolder(), ref metadata));
        }
    }
}
