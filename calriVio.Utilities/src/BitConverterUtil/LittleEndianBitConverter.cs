using System;

namespace calriVio.Utilities.BitConverterUtil
{
    /// <summary>
    /// Reads numbers stored least significant byte first, whatever the machine's own order.
    /// </summary>
    public static class LittleEndianBitConverter
    {
        public static int ToInt32(byte[] value, int startIndex)
        {
            BigEndianBitConverter.Check(value, startIndex, 4);
            return value[startIndex] | (value[startIndex + 1] << 8) | (value[startIndex + 2] << 16) | (value[startIndex + 3] << 24);
        }

        /// <summary>
        /// The bytes from startIndex on, in the order a little-endian machine keeps them: a copy
        /// on such a machine, reversed on a big-endian one.
        /// </summary>
        public static byte[] ToLittleEndianBytes(byte[] value, int startIndex)
        {
            BigEndianBitConverter.Check(value, startIndex, 0);
            byte[] result = new byte[value.Length - startIndex];
            Array.Copy(value, startIndex, result, 0, result.Length);
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(result);
            }
            return result;
        }
    }
}
