using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using calriVio.DB.Manifest;
using Xunit;

namespace Tests.Database
{
    public class ManifestDbTests
    {
        private static string NewManifest()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db");
            using (var connection = new SQLiteConnection("Data Source=" + path))
            {
                connection.Open();
                using (var command = new SQLiteCommand("CREATE TABLE Files (fileID TEXT PRIMARY KEY, domain TEXT, relativePath TEXT, flags INTEGER, file BLOB)", connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            return path;
        }

        [Fact]
        public void WritesAndReadsFileRecords()
        {
            string path = NewManifest();
            using (var manifest = new ManifestDb(path))
            {
                manifest.InsertFilesTable(new List<Files>
                {
                    new Files { fileID = "a1", domain = "HomeDomain", relativePath = "Library/SMS/sms.db", flags = 1, file = new byte[] { 9 } },
                    new Files { fileID = "b2", domain = "CameraRollDomain", relativePath = "Media/DCIM", flags = 2 },
                    new Files { fileID = "a1", domain = "repeated", relativePath = "x", flags = 1 }
                });
                Assert.Equal(1, manifest.InsertFilesTable(new Files { fileID = "b2", domain = "CameraRollDomain", relativePath = "Media/DCIM/1.jpg", flags = 1 }));
                manifest.UpdateFiles(new Files { fileID = "a1", file = new byte[] { 7, 7 } });

                var all = manifest.GetFiles().OrderBy(f => f.fileID).ToList();
                Assert.Equal(new[] { "a1", "b2" }, all.Select(f => f.fileID));
                Assert.Equal("HomeDomain", all[0].domain);
                Assert.Equal("Library/SMS/sms.db", all[0].relativePath);
                Assert.Equal(new byte[] { 7, 7 }, all[0].file);
                Assert.Equal("Media/DCIM/1.jpg", all[1].relativePath);
                Assert.Equal(1, all[1].flags);
                Assert.Equal("b2", manifest.GetFiles(f => f.domain == "CameraRollDomain").Single().fileID);

                Assert.True(manifest.DeleteFiles(f => f.fileID == "a1"));
                Assert.Equal("b2", manifest.GetFiles().Single().fileID);
            }
        }
    }
}
