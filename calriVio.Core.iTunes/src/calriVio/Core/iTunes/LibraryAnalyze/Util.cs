/*
 * Static helpers for the binary library format. They convert four-character tags to and from
 * packed ints, and read integers whose bytes are stored most significant first. They also encode
 * ints as truncated byte arrays in that order and format ids and bytes as hex. The BinaryReader
 * overloads consume bytes from the stream, so calls must follow the file's field order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
namespace calriVio.Core.iTunes.LibraryAnalyze
{
	public class Util
	{
		private static Regex ID_PATTERN = new Regex("[a-zA-Z0-9]+");

		public static void assertEquals(string expected, string actual)
		{
			if (!string.Equals(expected, actual))
			{
				throw new Exception("Expected \"" + expected + "\" but was \"" + actual + "\"");
			}
		}

		public static string toString(int tag)
		{
			char[] chars = new char[4];
			for (int i = 0; i < 4; i++)
			{
				// Takes the most significant byte first: shifts of 24, 16, 8 and 0 turn 0x41424344
				// into "ABCD".
				chars[i] = (char)(tag >> (3 - i) * 8 & 255);
			}
			return new string(chars);
		}

		public static int fromString(string source)
		{
			char[] chars = source.ToCharArray();
			// The inverse of toString: a string that is not exactly four characters long, or has
			// any character above 255, throws.
			if (chars.Length != 4)
			{
				throw new Exception();
			}
			int res = 0;
			for (int i = 0; i < 4; i++)
			{
				int c = chars[i];
				if (c > 255)
				{
					throw new Exception();
				}
				res |= c << (3 - i) * 8;
			}
			return res;
		}

		public static string pidToString(byte[] libraryPersistentId)
		{
			StringBuilder buf = new StringBuilder(libraryPersistentId.Length * 2);
			byte[] array = libraryPersistentId;
			foreach (byte pid in array)
			{
				// Each byte becomes two uppercase hex digits, so an 8-byte id gives a 16-character
				// string.
				buf.Append(string.Format("{0:X2}", pid & 255));
			}
			return buf.ToString();
		}

		public static string toUrl(string p)
		{
			try
			{
				return "file://localhost/" + p.Replace('\\', '/').TrimStart('/');
			}
			catch (Exception e)
			{
				throw new Exception(e.Message);
			}
		}

		public static bool isIdentifier(string id)
		{
			// The pattern is not anchored, so any alphanumeric run anywhere matches: "a-b" passes
			// and "--" fails.
			return ID_PATTERN.IsMatch(id);
		}


		public static Int32 ToInt32(Byte[] value, Int32 startIndex, Boolean isReverse)
		{
			Int32 num = 0;
			// Null or empty input gives 0. With isReverse set, a read past the end also gives 0
			// instead of throwing.
			if (value == null || value.Length == 0)
			{
				return num;
			}
			if (isReverse)
			{
				try
				{
					// Reverses the four bytes at startIndex, so 00 00 01 02 reads as 258 on a
					// little-endian machine.
					num = BitConverter.ToInt32(ReverseBytes(value, startIndex, 4), 0);
				}
				catch
				{
					num = 0;
				}
			}
			else
			{
				try
				{
					// Without reversal the bytes are read in host order; any exception from
					// BitConverter gives 0.
					return BitConverter.ToInt32(value, startIndex);
				}
				catch
				{
					num = 0;
					return num;
				}
			}
			return num;
		}

        public static Int32 ToShort(Byte[] value, Int32 startIndex, Boolean isReverse)
        {
            // Unlike ToInt32, range errors here are not caught. The 16-bit value is sign-extended,
            // so FF FE reversed gives -2.
            if (isReverse)
            {
                return BitConverter.ToInt16(ReverseBytes(value, startIndex, 2), 0);
            }
            else
            {
                return BitConverter.ToInt16(value, startIndex);
            }
        }

        private static byte[] ReverseBytes(byte[] inArray, int offset, int count)
		{
			int i = count;
			byte[] val = new byte[count];
			for (int j = offset; j < offset + count; j++)
			{
				// Fills the result from its end, so inArray[offset] lands at val[count - 1].
				val[i -= 1] = inArray[j];
			}
			return val;
		}

		public unsafe static int GetInt32(BinaryReader reader)
		{
			int value = 0;
			// Reverses the four bytes read, so the first byte in the stream becomes the most
			// significant.
			fixed (byte* intPtr = reader.ReadBytes(4).Reverse().ToArray())
			{
				byte* ptr = intPtr;
				if (null != ptr)
				{
					value = *(int*)ptr;
				}
				return value;
			}
		}

		public unsafe static int GetInt32(byte[] data)
		{
			// Reverses the whole array and reads the first four bytes of the result. For a
			// four-byte array, the first byte becomes the most significant.
			fixed (byte* intPtr = data.Reverse().ToArray())
			{
				return *(int*)intPtr;
			}
		}

		public unsafe static int GetShort(BinaryReader reader)
		{
			fixed (byte* intPtr = reader.ReadBytes(2).Reverse().ToArray())
			{
				// Same as the four-byte reader, but for two bytes; the short is sign-extended into
				// the int result.
				return *(short*)intPtr;
			}
		}

		public static byte[] GetBytes(int num, int len)
		{
			byte[] ret = new byte[len];
			// Keeps the low len bytes with the most significant first: GetBytes(258, 2) gives 01
			// 02, and len must be 0 to 4.
			Array.Copy(BitConverter.GetBytes(num).Reverse().ToArray(), 4 - len, ret, 0, len);
			return ret;
		}

		public static string ByteToHexString(byte[] data)
		{
			string resultStr = "";
			for (int i = 0; i < data.Length; i++)
			{
				// Produces lowercase hex, padded to two digits, so {0x0A, 0xFF} gives "0aff",
				// unlike pidToString's uppercase form.
				string str = Convert.ToString(data[i], 16);
				resultStr += ((str.Length == 1) ? ("0" + str) : str);
			}
			return resultStr;
		}
	}
}
