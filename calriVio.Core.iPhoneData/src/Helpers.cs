/*
 * Small conversions the parsers share: device time stamps to local dates and the repair of tag
 * text that was decoded with the wrong code page.
 */
using System;
using System.Text;
using calriVio.Utilities.TimeStamp;

namespace calriVio.Core.iPhoneData
{
    public static class Helpers
    {
        /// <summary>Seconds from 2001-01-01 UTC, shifted by the device's offset (seconds).</summary>
        public static DateTime GetDateTimeFromTimeStamp2001(double timeStamp, long timeOffset)
        {
            return TimeStampConverter.GetDateTimeFromTimeStamp2001(timeStamp, timeOffset);
        }

        /// <summary>Seconds from 1970-01-01 UTC, shifted by the device's offset (seconds).</summary>
        public static DateTime GetDateTimeFromTimeStamp1970(long timeStamp, long timeOffset)
        {
            return TimeStampConverter.GetDateTimeFromTimeStamp1970(timeStamp, timeOffset);
        }

        /// <summary>
        /// Text whose characters all fit in one byte but form valid UTF-8 (tags written in UTF-8
        /// and read as Latin-1) is decoded again as UTF-8; other text is returned as it is.
        /// </summary>
        public static string CheckEncode(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? "";
            foreach (char c in text)
            {
                if (c > 0xFF)
                    return text;
            }
            byte[] bytes = Encoding.GetEncoding(28591).GetBytes(text);
            try
            {
                return new UTF8Encoding(false, true).GetString(bytes);
            }
            catch (DecoderFallbackException)
            {
                return text;
            }
        }
    }
}
