using System;

namespace calriVio.Utilities.BitConverterUtil
{
    /// <summary>
    /// Reads numbers stored most significant byte first (network order, as Apple's services and
    /// keybags write them), whatever the machine's own order.
    /// </summary>
    public static class BigEndianBitConverter
    {
        public static int ToInt32(byte[] value, int startIndex)
        {
            Check(value, startIndex, 4);
            return (value[startIndex] << 24) | (value[startIndex + 1] << 16) | (value[startIndex + 2] << 8) | value[startIndex + 3];
        }

        public static ushort ToUInt16(byte[] value, int startIndex)
        {
            Check(value, startIndex, 2);
            return (ushort)((value[startIndex] << 8) | value[startIndex + 1]);
        }

        /// <summary>
        /// The count bytes from startIndex in reverse order, e.g. BitConverter's little-endian
        /// bytes of a length turned into the big-endian header a service expects.
        /// </summary>
        public static byte[] ReverseBytes(byte[] bytes, int startIndex, int count)
        {
            Check(bytes, startIndex, count);
            byte[] result = new byte[count];
            Array.Copy(bytes, startIndex, result, 0, count);
            Array.Reverse(result);
            return result;
        }

        internal static void Check(byte[] value, int startIndex, int count)
        {
            if (value == null)
            {
                throw new ArgumentNullException(nameof(value));
            }
            if (startIndex < 0 || count < 0 || startIndex + count > value.Length)
            {
                throw new ArgumentOutOfRangeException(nameof(startIndex));
            }
        }
    }
}
