using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.MobileExport;
using calriVio.Utilities.PTApplication;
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
                var entries = zip.Cast<ZipEntry>().ToDictionary(e => e.Name.TrimStart('/'), e => e.Size);
                Assert.Equal(new Dictionary<string, long> { { "mimetype", 1000 }, { "OEBPS/one.xhtml", chapter.Length } }, entries);
            }
            Assert.Equal(100, progress.Last());
        }

        [Fact]
        public void AnExportFromTheiPhoneOfItemsThatGiveNoSize_ReportsNoPercentThatIsNotANumber()
        {
            DeviceFile("DCIM/100APPLE/IMG_0008.JPG", 3000);
            StartDeviceManager();
            var picked = new UniversalPhoto { FileName = "IMG_0008.JPG", Extension = ".JPG", PathInDevice = "/DCIM/100APPLE/IMG_0008.JPG" };
            var export = new iOSExportService(Udid, Path.Combine(_folder, "Export"));
            var progress = new List<double>();
            export.DownloadingPrgressEvent += (s, e) => progress.Add(e.Progress);

            export.Export(new Dictionary<MenuItemCategory, List<object>> { { MenuItemCategory.Photos, new List<object> { picked } } });

            Assert.True(File.Exists(picked.Path));
            Assert.DoesNotContain(progress, p => double.IsNaN(p) || double.IsInfinity(p));
        }
    
        [Fact]
        public void AnExportFromAnAndroidPhoneThatSendsNothing_RecordsEachFile_AndStillCompletes()
        {
            StartDeviceManager();
            var files = Enumerable.Range(1, 3).Select(i => (object)new UniversalPhoto { FileName = "p" + i + ".jpg", Extension = ".jpg", DownloadURL = "/files/p" + i + ".jpg", Size = 10 }).ToList();
            var export = new AndroidExportService("R58M123ABC", Path.Combine(_folder, "Export"));
            int completed = 0;
            export.DownloadCompletedEvent += (s, e) => completed++;
            ResultDataManager.ClearRecord();
            try
            {
                export.Export(new Dictionary<MenuItemCategory, List<object>> { { MenuItemCategory.Photos, files } });

                Assert.Equal(1, completed);
                Assert.Equal(files, ResultDataManager.Instance.ResultList.Where(r => r.FailedLocation == TransmissionType.iPhone_ReadData_4_Export).Select(r => r.TransferItem).OrderBy(f => ((UniversalPhoto)f).FileName));
            }
            finally
            {
                ResultDataManager.ClearRecord();
            }
        }
    }
}
