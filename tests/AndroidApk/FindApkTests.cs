using calriVio.Service.AndroidApk;
using Xunit;

namespace Tests.AndroidApk
{
    /// <summary>
    /// calriVio.Service.AndroidApk's package lookup, as the transfer and restore screens ask it for an app's APK. The lookup
    /// tool (AppExtractor.exe beside the program) is not shipped here.
    /// </summary>
    public class FindApkTests
    {
        [Fact]
        public void LookupWithoutTheTool_GivesNothingAndReportsNothing()
        {
            var findApk = new FindApk();
            bool reported = false;
            findApk.DownloadCompleteEvent += (result, message) => reported = true;

            Assert.Equal("", findApk.GetAndroidAPK("WhatsApp Messenger"));
            Assert.Equal("", findApk.GetAndroidAPK(""));
            Assert.False(reported);
        }
    }
}
