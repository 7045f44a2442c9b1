using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using calriVio.Utilities.Plist;
using Xunit;

namespace Tests.Utilities
{
    public class PListReadWriteTests
    {
        private static Dictionary<string, object> Sample()
        {
            return new Dictionary<string, object>()
            {
                { "Name", "Backup" },
                { "Size", 1234 },
                { "Encrypted", true },
                { "Ratio", 0.5 },
                { "Date", new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc) },
                { "Key", new byte[] { 1, 2, 255 } },
                { "Apps", new List<string>() { "a", "b" } },
                { "Info", new Dictionary<string, object>() { { "Version", "14.2" } } },
            };
        }

        private static void AssertSample(object read)
        {
            var dict = Assert.IsType<Dictionary<string, object>>(read);
            Assert.Equal("Backup", dict["Name"]);
            Assert.Equal(1234L, Assert.IsType<long>(dict["Size"]));
            Assert.Equal(true, dict["Encrypted"]);
            Assert.Equal(0.5, dict["Ratio"]);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc), ((DateTime)dict["Date"]).ToUniversalTime());
            Assert.Equal(new byte[] { 1, 2, 255 }, dict["Key"]);
            Assert.Equal(new List<object>() { "a", "b" }, Assert.IsType<List<object>>(dict["Apps"]));
            Assert.Equal("14.2", ((Dictionary<string, object>)dict["Info"])["Version"]);
        }

        [Fact]
        public void BinaryFile_RoundTripsValuesAsPlainTypes()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".plist");

            Assert.True(PListReadWrite.WritePlist(Sample(), path));

            AssertSample(PListReadWrite.readPlist(path));
            Assert.StartsWith("bplist", Encoding.ASCII.GetString(File.ReadAllBytes(path), 0, 6));
        }

        [Fact]
        public void XmlText_RoundTripsValuesAsPlainTypes()
        {
            string xml = PListReadWrite.writeXml(Sample());

            Assert.Contains("<!DOCTYPE plist", xml);
            AssertSample(PListReadWrite.readPlist(Encoding.UTF8.GetBytes(xml)));
        }

        [Fact]
        public void KeyedArchiveUid_IsWrittenBackAsUid()
        {
            var archive = new Dictionary<string, object>()
            {
                { "$top", new Dictionary<string, object>() { { "root", new Dictionary<string, object>() { { "CF$UID", 1L } } } } },
            };

            var bytes = PListReadWrite.writeBinary(archive);
            var read = (Dictionary<string, object>)PListReadWrite.readPlist(bytes);

            var root = (Dictionary<string, object>)((Dictionary<string, object>)read["$top"])["root"];
            Assert.Equal(1L, root["CF$UID"]);
            Assert.Contains("<key>CF$UID</key>", PListReadWrite.writeXml(read));
        }

        [Fact]
        public void WriteXml_DropsCharactersXmlCannotHold_OnlyWhileFiltering()
        {
            var value = new Dictionary<string, object>() { { "Note", "a\u0001b" } };
            try
            {
                PListReadWrite.IsFilterSpecialCharacter = true;
                var read = (Dictionary<string, object>)PListReadWrite.readPlist(Encoding.UTF8.GetBytes(PListReadWrite.writeXml(value)));
                Assert.Equal("ab", read["Note"]);

                PListReadWrite.IsFilterSpecialCharacter = false;
                Assert.Contains("a&#x1;b", PListReadWrite.writeXml(value));
            }
            finally
            {
                PListReadWrite.IsFilterSpecialCharacter = true;
            }
        }

        [Fact]
        public void ReadPlist_NoPlist_Throws()
        {
            Assert.ThrowsAny<Exception>(() => PListReadWrite.readPlist(Encoding.ASCII.GetBytes("no plist here")));
        }
    }
}
