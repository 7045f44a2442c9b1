using System.Threading;
using calriVio.Utilities.Device;
using calriVio.Utilities.TimingCache;
using Xunit;

namespace Tests.Utilities
{
    public class TimingCacheAndSupportFileTests
    {
        [Fact]
        public void CacheThread_KeepsDataUntilItsTimeIsUp()
        {
            CacheThread<string[]> cache = CacheThread<string[]>.instance();
            cache.CreateCacheThread(new[] { "first" }, true, 300d);
            cache.CreateCacheThread(new[] { "second" }, false, 300d);

            Assert.Equal("first", cache.DictionaryData[0]);
            // The timer's thread clears it once the time is up.
            Assert.True(SpinWait.SpinUntil(() => cache.DictionaryData == null, 10000));
        }

        [Fact]
        public void SupportFile_VideoNodeOnDeviceWithoutVideo_TakesNothingAndConvertsVideo()
        {
            bool video = true, audio = true;

            string support = GetSupportFileTool.GetSupportFile("StandMovie", ref video, ref audio, false, false);

            Assert.Equal("", support);
            Assert.False(video);
            Assert.False(audio);
            Assert.Contains("*.avi;", GetSupportFileTool.GetConvertFile("StandMovie"));
        }

        [Fact]
        public void SupportFile_PhotosTakeHeicFromIOS11AndRingtonesConvertMp3()
        {
            bool video = false, audio = false;

            Assert.DoesNotContain("*.heic;", GetSupportFileTool.GetSupportFile("Category_Photos", ref video, ref audio, true, false));
            Assert.Contains("*.heic;", GetSupportFileTool.GetSupportFile("Photos", ref video, ref audio, true, true));
            Assert.True(video);
            Assert.Equal("*.m4r;", GetSupportFileTool.GetSupportFile("tones", ref video, ref audio, true, true));
            Assert.Contains("*.mp3;", GetSupportFileTool.GetConvertFile("Category_Ringtone"));
        }
    }
}
