/*
 * Value types of the media database: a file size in bytes, a play length in milliseconds, a time
 * stamp in seconds from 1970 (UTC, shown with the device's offset) and a rating in steps of 20.
 */
using System;

namespace calriVio.Core.iPhoneData.DataTypes
{
    [Serializable]
    public class IPodTrackSize
    {
        public IPodTrackSize(uint byteCount)
        {
            ByteCount = byteCount;
        }

        public uint ByteCount { get; }

        public override string ToString()
        {
            return ByteCount < 1024 * 1024 ? $"{ByteCount / 1024.0:0.0} KB" : $"{ByteCount / 1048576.0:0.0} MB";
        }
    }

    [Serializable]
    public class IPodTrackLength
    {
        public IPodTrackLength(uint milliSeconds)
        {
            MilliSeconds = milliSeconds;
        }

        public uint MilliSeconds { get; }

        public TimeSpan Length => TimeSpan.FromMilliseconds(MilliSeconds);

        public override string ToString()
        {
            return Length.ToString(Length.TotalHours >= 1 ? @"h\:mm\:ss" : @"m\:ss");
        }
    }

    [Serializable]
    public class IPodDateTime
    {
        static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public IPodDateTime(uint timeStamp) : this(timeStamp, 0, false)
        {
        }

        /// <summary>
        /// isUtc: the stamp counts UTC seconds and the device's offset (seconds) is added when shown.
        /// </summary>
        public IPodDateTime(uint timeStamp, long timeZoneOffsetFromUTC, bool isUtc)
        {
            TimeStamp = timeStamp;
            DateTime = timeStamp == 0 ? DateTime.MinValue
                : Epoch.AddSeconds(timeStamp + (isUtc ? timeZoneOffsetFromUTC : 0));
        }

        public uint TimeStamp { get; }

        public DateTime DateTime { get; }

        public override string ToString()
        {
            return TimeStamp == 0 ? "" : DateTime.ToString();
        }
    }

    [Serializable]
    public class IPodRating
    {
        public IPodRating(uint ratingnum)
        {
            Ratingnum = ratingnum;
        }

        /// <summary>0 to 100; 20 a star.</summary>
        public uint Ratingnum { get; }

        public int Stars => (int)(Ratingnum / 20);
    }
}
