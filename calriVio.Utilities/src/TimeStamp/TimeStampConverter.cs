using System;

namespace calriVio.Utilities.TimeStamp
{
    /// <summary>
    /// 时间戳转换。
    /// "Low" time is the Linux time stamp: seconds since 1970-01-01 UTC (Android gives it in
    /// milliseconds). "Hight" time is Apple's: seconds since 2001-01-01 UTC, as iOS databases and
    /// the universal models keep it. DateTime results are local time; DateTime arguments of kind
    /// Local or Unspecified are read as local time, those of kind Utc as UTC.
    /// </summary>
    public static class TimeStampConverter
    {
        private static readonly DateTime Epoch1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly DateTime Epoch2001 = new DateTime(2001, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Seconds between 1970-01-01 and 2001-01-01.
        /// </summary>
        private const double SecondsFrom1970To2001 = 978307200;

        /// <summary>
        /// 当前时间的 Linux 时间戳（秒）。
        /// </summary>
        public static long ConvertCurrentToLowTime()
        {
            return (long)(DateTime.UtcNow - Epoch1970).TotalSeconds;
        }

        /// <summary>
        /// Linux seconds to local time.
        /// </summary>
        public static DateTime ConvertLowToTime(double lowTime)
        {
            return Epoch1970.AddSeconds(lowTime).ToLocalTime();
        }

        /// <summary>
        /// Apple (2001) seconds to local time.
        /// </summary>
        public static DateTime ConvertHightToTime(double hightTime)
        {
            return Epoch2001.AddSeconds(hightTime).ToLocalTime();
        }

        /// <summary>
        /// Linux seconds to Apple seconds.
        /// </summary>
        public static double ConvertLowToHightTimeSeconds(double lowTime)
        {
            return lowTime - SecondsFrom1970To2001;
        }

        /// <summary>
        /// Linux milliseconds (Android) to Apple seconds.
        /// </summary>
        public static double ConvertLowToHightTimeMilliSeconds(double lowTimeMilliSeconds)
        {
            return lowTimeMilliSeconds / 1000 - SecondsFrom1970To2001;
        }

        /// <summary>
        /// Apple seconds to Linux seconds.
        /// </summary>
        public static double ConvertHightToLowTime(double hightTime)
        {
            return hightTime + SecondsFrom1970To2001;
        }

        /// <summary>
        /// Milliseconds to seconds.
        /// </summary>
        public static double ConvertUnitToSeconds(this double milliSeconds)
        {
            return milliSeconds / 1000;
        }

        public static double ConvertUnitToSeconds(this long milliSeconds)
        {
            return milliSeconds / 1000.0;
        }

        /// <summary>
        /// Apple seconds as local time text in the given format, e.g. "yyyy-MM-dd HH:mm:ss".
        /// </summary>
        public static string ConvertDecimalDateTimeToString(double hightTime, string format)
        {
            return ConvertHightToTime(hightTime).ToString(format);
        }

        /// <summary>
        /// Apple seconds (plus timeOffset seconds) to local time.
        /// </summary>
        public static DateTime GetDateTimeFromTimeStamp2001(this double timeStamp, long timeOffset = 0)
        {
            return Epoch2001.AddSeconds(timeStamp + timeOffset).ToLocalTime();
        }

        /// <summary>
        /// Linux seconds (plus timeOffset seconds) to local time. A time stamp too large to be
        /// seconds (more than ten digits, past the year 2286) is milliseconds, as Android and
        /// WhatsApp keep it.
        /// </summary>
        public static DateTime GetDateTimeFromTimeStamp1970(long timeStamp, long timeOffset = 0)
        {
            return Epoch1970.AddSeconds((timeStamp > 9999999999 ? timeStamp / 1000.0 : timeStamp) + timeOffset).ToLocalTime();
        }

        /// <summary>
        /// Apple seconds of the date, rounded down.
        /// </summary>
        public static long Get2001TimeStampFromDate(this DateTime date)
        {
            return (long)Math.Floor((date.ToUniversalTime() - Epoch2001).TotalSeconds);
        }

        /// <summary>
        /// Linux milliseconds of a clock time read in the zone that is zone hours east of UTC.
        /// </summary>
        public static long GetTimeStampFromDate(this DateTime date, int zone)
        {
            DateTime utc = DateTime.SpecifyKind(date, DateTimeKind.Utc).AddHours(-zone);
            return (long)(utc - Epoch1970).TotalMilliseconds;
        }
    }
}
