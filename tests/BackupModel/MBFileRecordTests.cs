using calriVio.Core.Backup.Model.ManifestModel;
using Xunit;

namespace Tests.BackupModel
{
    public class MBFileRecordTests
    {
        [Fact]
        public void FileType_IsReadFromTheModesTypeBits()
        {
            var folder = new MBFileRecord { Mode = 0x41ED };
            var file = new MBFileRecord { Mode = 0x81A4 };
            var link = new MBFileRecord { Mode = 0xA1ED };

            Assert.True(folder.is_directory());
            Assert.False(folder.is_regular_file());
            Assert.True(file.is_regular_file());
            Assert.False(file.is_directory());
            Assert.True(link.is_symbolic_link());
            Assert.False(link.is_regular_file());
        }
    }
}
