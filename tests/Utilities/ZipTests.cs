using System.IO;
using System.IO.Compression;
using System.Text;
using calriVio.Utilities.NoteData;
using calriVio.Utilities.ZIP;
using Xunit;

namespace Tests.Utilities
{
    public class ZipTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void AppPackage_GivesUpItsPlistsAndItsContainer()
        {
            string dir = NewFolder();
            string ipa = Path.Combine(dir, "App.ipa");
            using (var zip = new ZipArchive(File.Create(ipa), ZipArchiveMode.Create))
            {
                foreach (var name in new[] { "iTunesMetadata.plist", "Payload/App.app/Info.plist", "Payload/App.app/Frameworks/Info.plist", "Container/Documents/a.txt" })
                {
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open()))
                    {
                        writer.Write(name);
                    }
                }
            }

            string sync = Path.Combine(dir, "sync");
            ZipClass.GetAppSyncFile(ipa, sync, "");
            Assert.Equal("Payload/App.app/Info.plist", File.ReadAllText(Path.Combine(sync, "Info.plist")));
            Assert.Equal("iTunesMetadata.plist", File.ReadAllText(Path.Combine(sync, "iTunesMetadata.plist")));

            string meta = ZipClass.UnZipExtractMetadata(ipa, "iTunesMetadata.plist", Path.Combine(dir, "meta"), "");
            Assert.True(File.Exists(meta));
            Assert.Equal("", ZipClass.UnZipExtractMetadata(ipa, "Missing.plist", Path.Combine(dir, "meta"), ""));

            string docs = Path.Combine(dir, "docs") + Path.DirectorySeparatorChar;
            Assert.Equal(0, ZipClass.UnMakeZipFolder(ipa, "Container", docs, ""));
            Assert.True(File.Exists(Path.Combine(docs, "Container", "Documents", "a.txt")));
            Assert.NotEqual(0, ZipClass.UnMakeZipFolder(ipa, "Nothing", docs, ""));
            Assert.NotEqual(0, ZipClass.UnMakeZipFolder(Path.Combine(dir, "none.ipa"), "Container", docs, ""));
        }

        [Fact]
        public void NoteBody_IsReadFromItsCompressedForm()
        {
            byte[] body = NoteDataManager.WirteNoteDateToContent("Buy milk");
            var packed = new MemoryStream();
            using (var gzip = new GZipStream(packed, CompressionMode.Compress))
            {
                gzip.Write(body, 0, body.Length);
            }

            Assert.Equal("Buy milk", NoteDataManager.AnalysisNoteData(packed.ToArray(), true));
            Assert.Equal("", NoteDataManager.AnalysisNoteData(Encoding.UTF8.GetBytes("not compressed"), true));
        }

        [Theory]
        [InlineData(28)]
        [InlineData(300)]
        public void NoteBody_WithTwoByteSizes_IsReadBack(int length)
        {
            // 28 characters make the inner section exactly 128 bytes; 300 need a two-byte text size.
            string text = new string('a', length);
            Assert.Equal(text, NoteDataManager.AnalysisNoteData(NoteDataManager.WirteNoteDateToContent(text), false));
        }
    }
}
