using System;
using calriVio.Utilities.BitConverterUtil;
using calriVio.Utilities.Converts;
using calriVio.Utilities.TimeStamp;
using calriVio.Utilities.UnitConversion;
using Xunit;

namespace Tests.Utilities
{
    public class ConversionTests
    {
        [Fact]
        public void TimeStamps_ConvertBetweenLinuxAndAppleEpochs()
        {
            Assert.Equal(0, TimeStampConverter.ConvertLowToHightTimeSeconds(978307200));
            Assert.Equal(10, TimeStampConverter.ConvertLowToHightTimeMilliSeconds(978307210000));
            Assert.Equal(978307200, TimeStampConverter.ConvertHightToLowTime(0));
            Assert.Equal(86400, new DateTime(2001, 1, 2, 0, 0, 0, DateTimeKind.Utc).Get2001TimeStampFromDate());
            Assert.Equal(new DateTime(2001, 1, 2, 0, 0, 0, DateTimeKind.Utc), 86400d.GetDateTimeFromTimeStamp2001().ToUniversalTime());
            Assert.Equal(new DateTime(1970, 1, 2, 0, 0, 0, DateTimeKind.Utc), TimeStampConverter.GetDateTimeFromTimeStamp1970(86000, 400).ToUniversalTime());
            // 08:00 on a clock eight hours east of UTC is the epoch itself.
            Assert.Equal(0, new DateTime(1970, 1, 1, 8, 0, 0).GetTimeStampFromDate(8));
        }

        [Fact]
        public void FileSizes_GrowFromTheGivenUnit()
        {
            UnitType unit = UnitType.B;
            Assert.Equal("1.5", UnitTool.GetFileSizeString(1536, 1, ref unit));
            Assert.Equal(UnitType.KB, unit);

            unit = UnitType.GB;
            Assert.Equal("0", UnitTool.GetFileSizeString(1536, 0, ref unit));
            Assert.Equal(UnitType.GB, unit);

            unit = UnitType.Byte;
            Assert.Equal("100", UnitTool.GetFileSizeString(100, 0, ref unit));
            Assert.Equal(UnitType.Byte, unit);

            Assert.Equal("2 MB", UnitTool.GetFileSizeString(2L * 1024 * 1024, 2));
        }

        [Fact]
        public void StorageStandard_RoundsUpToTheSoldCapacity()
        {
            Assert.Equal(64, UnitTool.GetStorageStandard(64000000000, out UnitType unit));
            Assert.Equal(UnitType.GB, unit);
            Assert.Equal(2, UnitTool.GetStorageStandard(2000000000000, out unit));
            Assert.Equal(UnitType.TB, unit);
        }

        [Fact]
        public void EndianConverters_ReadTheirByteOrder()
        {
            byte[] bytes = { 0x00, 0x00, 0x01, 0x02 };
            Assert.Equal(0x0102, BigEndianBitConverter.ToInt32(bytes, 0));
            Assert.Equal(0x0102, BigEndianBitConverter.ToUInt16(bytes, 2));
            Assert.Equal(0x02010000, LittleEndianBitConverter.ToInt32(bytes, 0));
            Assert.Equal(new byte[] { 0, 0, 0, 5 }, BigEndianBitConverter.ReverseBytes(BitConverter.GetBytes(5), 0, 4));
            Assert.Throws<ArgumentOutOfRangeException>(() => BigEndianBitConverter.ToInt32(bytes, 1));
        }

        [Fact]
        public void Versions_TakeTheLeadingNumbers()
        {
            Assert.Equal(new Version(10, 3, 3), "10.3.3 (14G60)".ConverStringToVersion());
            Assert.Equal(new Version(9, 0), ConvertTool.ConverStringToVersion("9"));
            Assert.Equal(new Version(0, 0), ConvertTool.ConverStringToVersion(null));
        }
    }
}
