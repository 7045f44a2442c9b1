using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.MobileExport;
using ICSharpCode.SharpZipLib.Zip;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using Xunit;

namespace Tests.BackupExecutor
{
    public partial class BackupExecutorTests
    {
        [Fact]
        public void AnExportFromTheiPhone_CopiesThePickedPhotoAndPacksThePickedFolder()
        {
            byte[] photo = DeviceFile("DCIM/100APPLE/IMG_0007.JPG", 40000);
            byte[] chapter = DeviceFile("Books/Tale.epub/OEBPS/one.xhtml", 9000);
            DeviceFile("Books/Tale.epub/mimetype", 1000);
            StartDeviceManager();
            var picked = new UniversalPhoto { FileName = "IMG_0007.JPG", Extension = ".JPG", PathInDevice = "/DCIM/100APPLE/IMG_0007.JPG", Size = photo.Length };
            var book = new UniversaliBook { FileName = "Tale.epub", Extension = ".epub", PathInDevice = "/Books/Tale.epub", Size = 10000 };
            string saveDir = Path.Combine(_folder, "Export");
            var export = new iOSExportService(Udid, saveDir);
            var progress = new List<double>();
            int completed = 0;
            export.DownloadingPrgressEvent += (s, e) => progress.Add(e.Progress);
            export.DownloadCompletedEvent += (s, e) => completed++;

            export.Export(new Dictionary<MenuItemCategory, List<object>>
            {
                { MenuItemCategory.Photos, new List<object> { new UniversalPhotoAlbum { Title = "Camera Roll", Photos = { picked } } } },
                { MenuItemCategory.iBooks, new List<object> { book } },
            });

            Assert.Equal(1, completed);
            Assert.Equal(Path.Combine(saveDir, "IMG_0007.JPG"), picked.Path);
            Assert.Equal(photo, File.ReadAllBytes(picked.Path));
            Assert.Equal(Path.Combine(saveDir, "Tale.epub"), book.Path);
            using (var zip = new ZipFile(book.Path))
            {
                Assert.Equal(new[] { "OEBPS/one.xhtml", "mimetype" }, zip.Cast<ZipEntry>().Select(e => e.Name.TrimStart('/')).OrderBy(n => n));
                Assert.Equal(chapter.Length, zip.GetEntry(zip.Cast<ZipEntry>().First(e => e.Name.EndsWith("one.xhtml")).Name).Size);
            }
            Assert.Equal(100, progress.Last());
        }
    }
}
