using System.IO;
using calriVio.Utilities.FileOperation;
using Xunit;

namespace Tests.Utilities
{
    public class FileOperationTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void CopyFile_CreatesTargetFolderAndReportsProgress()
        {
            string dir = NewFolder();
            string source = Path.Combine(dir, "a.db");
            File.WriteAllBytes(source, new byte[3000]);
            string target = Path.Combine(dir, "x", "y", "a.db");
            long copied = 0;

            int result = FileTool.CopyFile(source, target, (total, chunk, percent) => copied += chunk);

            Assert.Equal(0, result);
            Assert.Equal(3000, new FileInfo(target).Length);
            Assert.Equal(3000, copied);
            Assert.Equal(-1, FileTool.CopyFile(Path.Combine(dir, "missing.db"), target));
        }

        [Fact]
        public void AvailablePaths_SkipNamesInUse()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "a.jpg"), "");
            File.WriteAllText(Path.Combine(dir, "a(1).jpg"), "");
            Directory.CreateDirectory(Path.Combine(dir, "Backup"));

            Assert.Equal(Path.Combine(dir, "a(2).jpg"), FileTool.GetAvailableFilePath(Path.Combine(dir, "a.jpg")));
            Assert.Equal(Path.Combine(dir, "b.jpg"), FileTool.GetAvailableFilePath(Path.Combine(dir, "b.jpg")));
            string folder = FolderTool.GetAvailablePath(Path.Combine(dir, "Backup"), true);
            Assert.Equal(Path.Combine(dir, "Backup(1)"), folder);
            Assert.True(Directory.Exists(folder));
        }

        [Fact]
        public void Folders_CopySizeAndDelete()
        {
            string dir = NewFolder();
            string source = Path.Combine(dir, "src");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllBytes(Path.Combine(source, "top.bin"), new byte[10]);
            File.WriteAllBytes(Path.Combine(source, "sub", "inner.bin"), new byte[5]);

            Assert.True(FolderTool.CopyFolder(source, Path.Combine(dir, "top"), false));
            Assert.False(Directory.Exists(Path.Combine(dir, "top", "sub")));
            Assert.True(FolderTool.CopyFolder(source, Path.Combine(dir, "all")));
            Assert.Equal(15, FolderTool.GetFolderSize(Path.Combine(dir, "all")));
            Assert.False(FolderTool.CopyFolder(Path.Combine(dir, "none"), Path.Combine(dir, "x"), true, e => Assert.NotNull(e.exception)));

            Assert.True(FolderTool.DeleteFolder(source));
            Assert.False(Directory.Exists(source));
        }

        [Fact]
        public void MD5_IsUpperHexAndMatchesFiles()
        {
            string file = Path.Combine(NewFolder(), "abc.txt");
            File.WriteAllText(file, "abc");

            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", FileTool.GetStringMD5("abc"));
            Assert.True(FileTool.MatchFileMD5(file, "900150983cd24fb0d6963f7d28e17f72"));
            Assert.False(FileTool.MatchFileMD5(file + ".missing", ""));
        }
    }
}
