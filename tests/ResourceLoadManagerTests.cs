using System.IO;
using calriVio.Utilities.AssemblyLoader;
using Xunit;

namespace Tests
{
    public class ResourceLoadManagerTests
    {
        [Fact]
        public void LoadResource_UnknownName_RemovesStaleCopyAndReportsFalse()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "no-such-resource.db"), "stale");

            bool loaded = ResourceLoadManager.Instance.LoadResource(dir, "no-such-resource.db");

            Assert.False(loaded);
            Assert.False(File.Exists(Path.Combine(dir, "no-such-resource.db")));
            Assert.Null(ResourceLoadManager.Instance.LoadResourceData("no-such-resource.db"));
        }
    }
}
