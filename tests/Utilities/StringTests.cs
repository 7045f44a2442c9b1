using System.Collections.Generic;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.Extensions;
using Xunit;

namespace Tests.Utilities
{
    public class StringTests
    {
        [Fact]
        public void CorrectFileName_ReplacesCharactersWindowsRefuses()
        {
            Assert.Equal("a_b_.txt", "a:b?.txt".CorrectFileName());
            Assert.Equal("x", " x. ".CorrectFileName());
            Assert.Equal("", CorrectStringTool.CorrectFileName(null));
            Assert.Equal("a_b_c", CorrectStringTool.GetCurrentCharsName("a.b/c", true));
        }

        [Fact]
        public void PathParts_AcceptBothSeparators()
        {
            Assert.Equal("b.mp3", @"C:\a\b.mp3".TryGetFileName());
            Assert.Equal(".jpg", "/var/mobile/Media/IMG.1.jpg".TryGetExtension());
            Assert.Equal("", "Library/noext".TryGetExtension());
            Assert.Equal("IMG.1", "DCIM\\IMG.1.jpg".TryGetFileNameWithoutExtension());
            Assert.Equal("a/b", "a/b.heic".TryGetFilePathWithoutExtension());
            Assert.Equal("SMS", "/var/mobile/SMS/".TryGetFolderName());
        }

        [Fact]
        public void Format_GivesTheFormatBackWhenArgumentsAreMissing()
        {
            Assert.Equal("2 of 3", "{0} of {1}".Format(2, 3));
            Assert.Equal("{0} of {1}", StringExtension.Format("{0} of {1}", new object[] { 2 }));
            Assert.Equal("d41d8cd98f00b204e9800998ecf8427e", ((string)null).EncryptString());
        }

        [Fact]
        public void DictionaryAndEnumValues_ConvertOrFallBack()
        {
            var plist = new Dictionary<string, object> { { "Count", 3L }, { "Name", "x" } };
            Assert.Equal(3, plist.GetValue<int>("Count"));
            Assert.Null(plist.GetValue<List<object>>("Name"));
            Assert.Equal(0, plist.GetValue<int>("Missing"));

            Assert.Equal(System.DayOfWeek.Monday, 1.ToEnum<System.DayOfWeek>());
            Assert.Equal(System.DayOfWeek.Friday, "friday".ToEnum<System.DayOfWeek>());
            Assert.Equal(System.DayOfWeek.Sunday, "nonsense".ToEnum<System.DayOfWeek>());
        }
    }
}
