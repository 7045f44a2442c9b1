/*
 * Decodes standard base64 text into bytes for the smart-playlist fields. decode strips whitespace,
 * requires a length that is a multiple of four and turns each four-character group into one to
 * three bytes, using val to map each character to its six-bit index in CHARS.
 */
using System;
using System.IO;

namespace calriVio.Core.iTunes.Util
{
    /**
    * Base64 解码类
    */
    public class Base64Decode
    {
        /**
         * Base 64 string range.
         */
        public static string CHARS = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
        /**
         * Base 64 filling character.
         */
        public static char PAD = '=';

        /// <summary>
        /// 根据Char返回相应的Int值
        /// </summary>
        /// <param name="c"></param>
        /// <returns></returns>
        private static int val(char c)
        {
            // The position in CHARS is the six-bit value, e.g. 'A' is 0 and '/' is 63; the pad
            // character or any character outside the alphabet throws.
            int val = CHARS.IndexOf(c);

            if (val < 0)
            {
                throw new Exception("Bad Base64 character: " + c);
            }

            return val;
        }

        /**
         * 解码Base 64编码后的字符串。
         * 
         * @param s 编码后的Base 64字符串。
         * @return 解码后的原始字节。
         * @throws Exception 提供的字符串长度不是4的整数倍。
         */
        public static byte[] decode(String s)
        {
            // 去除空格
            s = System.Text.RegularExpressions.Regex.Replace(s, "\\s+", "");

            // 转换为char数组
            char[] ca = s.ToCharArray();

            // Checked after whitespace removal; any other length, such as 5, throws an Exception
            // with no message.
            if (ca.Length % 4 != 0)
            {
                throw new Exception();
            }

            // 声明一个Stream
            MemoryStream ms = new MemoryStream((ca.Length * 3 + 3) / 4);
            // Sized as (length*3+3)/4, e.g. 8 characters give 6 bytes; when the input ends in
            // padding fewer bytes are written and the array is resized to match below.
            byte[] byteArray = new byte[(ca.Length * 3 + 3) / 4];

            // 每4个Base 64 char转化为3个byte写到ByteStream中
            // 末尾可能有PAD
            for (int i = 0; i < ca.Length; i += 4)
            {
                // Padding is tested only at the third and fourth positions of a group, and a pad
                // at the third position means the group carries one byte.
                if (ca[i + 2] == PAD)
                {
                    // 末尾有两个PAD
                    int c1 = val(ca[i]);
                    int c2 = val(ca[i + 1]);
                    byte b1 = (byte)(c1 << 2 | c2 >> 4 & 0x3);
                    ms.WriteByte(b1);
                }
                else if (ca[i + 3] == PAD)
                {
                    // 末尾有一个PAD
                    int c1 = val(ca[i]);
                    int c2 = val(ca[i + 1]);
                    int c3 = val(ca[i + 2]);
                    byte b1 = (byte)(c1 << 2 | c2 >> 4 & 0x3);
                    byte b2 = (byte)(c2 << 4 & 0xf0 | c3 >> 2 & 0xf);
                    ms.WriteByte(b1);
                    ms.WriteByte(b2);
                }
                else
                {
                    // 末尾没有PAD
                    int c1 = val(ca[i]);
                    int c2 = val(ca[i + 1]);
                    int c3 = val(ca[i + 2]);
                    int c4 = val(ca[i + 3]);
                    // Six bits from each character are packed into three bytes, with & binding
                    // tighter than |. For "TWFu" the values 19, 22, 5, 46 give b1 = 76|1 = 77, b2
                    // = 96|1 = 97 and b3 = 64|46 = 110.
                    byte b1 = (byte)(c1 << 2 | c2 >> 4 & 0x3);
                    byte b2 = (byte)(c2 << 4 & 0xf0 | c3 >> 2 & 0xf);
                    byte b3 = (byte)(c3 << 6 & 0xc0 | c4);
                    ms.WriteByte(b1);
                    ms.WriteByte(b2);
                    ms.WriteByte(b3);
                }
            }

            // The stream is rewound and copied into byteArray, which is resized to the number
            // of bytes written.
            byteArray = new byte[ms.Length];
            ms.Seek(0, SeekOrigin.Begin);
            ms.Read(byteArray, 0, byteArray.Length);

            return byteArray;

        }

    }
}
