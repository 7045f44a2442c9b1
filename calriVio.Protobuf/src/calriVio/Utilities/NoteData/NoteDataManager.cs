/*
 * Builds the binary body of a note record from plain text and reads the text back out of such a
 * body, with hex helpers for both directions. WirteNoteDateToContent joins fixed byte runs, parsed
 * from hex strings by ConvertHexStringToBytes, around the UTF-8 text, and puts a size prefix
 * before each nested section. AnalysisNoteData can first run ZipHelper.Decompress, then steps over
 * those same prefixes by fixed offsets to reach the text. Sizes of 128 or more take two bytes: the
 * low seven bits with the high bit set, then size / 128.
 */
using calriVio.Utilities.ZIP;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace calriVio.Utilities.NoteData
{
    public static class NoteDataManager
    {
        /// <summary>
        /// Splits on spaces and parses each token as base 16, so "1A 10" gives { 0x1A, 0x10 }.
        /// Null, empty or all-space input returns null, and a token that is not hex makes
        /// Convert.ToInt32 throw FormatException.
        /// </summary>
        private static Byte[] ConvertHexStringToBytes(String HexString)
        {
            if (String.IsNullOrEmpty(HexString))
            {
                return null;
            }
            var ls = new List<Byte>();
            string[] hex = HexString.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            if (hex != null && hex.Count() > 0)
            {
                for (int i = 0; i < hex.Count(); i++)
                {
                    ls.Add((Byte)Convert.ToInt32(hex[i], 16));
                }
                return ls.ToArray();
            }
            return null;
        }
        /// <summary>
        /// Output order is 08 00 12, outer length, 08 00 10 00, 1A, inner length (SUMPART), 12,
        /// UTF-8 byte count, the UTF-8 text, DEFAULTS, PART_1, PART_2, PART_3. Every size prefix is
        /// computed before the parts are joined.
        /// </summary>
        public static Byte[] WirteNoteDateToContent(String noteContent)
        {
            byte[] DATA_BODY_TYPE = { 0x08, 0x00, 0x12 };
            byte[] DATA_DATA_TYPE = { 0x08, 0x00, 0x10, 0x00 };
            byte[] DEFAULTS_TYPE = { 0x1A };
            byte[] NOTE_TYPE = { 0x12 };
            List<byte> LENGTH_TYPE = new List<byte>();
            var NOTE_LENGTH = Encoding.UTF8.GetBytes(noteContent);

            // This is the UTF-8 byte count, not the character count. A 200-byte text gives
            // quotient 1 and remainder 200, so the prefix is C8 01; a 300-byte text gives 2 and
            // 172, so AC 02.
            if (NOTE_LENGTH.Length < 128)
            {
                LENGTH_TYPE.Add((byte)NOTE_LENGTH.Length);

            }
            else
            {
                var qoute = NOTE_LENGTH.Length / 128;
                var remainder = NOTE_LENGTH.Length - (qoute - 1) * 128;
                LENGTH_TYPE.Add((byte)remainder);
                LENGTH_TYPE.Add((byte)qoute);
            }
            var DEFAULTS = ConvertHexStringToBytes("1A 10 0A 04 08 00 10 00 10 00 1A 04 08 00 10 00");
            List<byte> PART_1 = new List<byte>();
            List<byte> PART_LAST = new List<byte>();

            PART_1.Add(0x28);
            PART_1.Add(0x1);
            PART_1.Add(0x1A);

            // From here on, sizes use the character count, so for non-ASCII text noteContentLngth
            // can differ from LENGTH_TYPE. When big is set, the fixed bytes 10/1C/1A and 12 02
            // each rise by one, in step with the extra byte noteContentLngth takes.
            var noteLength = noteContent.Length;
            int big = noteLength >= 128 ? 1 : 0;
            List<byte> noteContentLngth = new List<byte>();
            if (big == 1)
            {
                PART_1.Add((byte)0x11);
            }
            else
            {
                PART_1.Add((byte)0x10);
            }


            var LASTCODE = ConvertHexStringToBytes("0A 04 08 01 10 00 10");
            PART_1.AddRange(LASTCODE);
            if (big == 1)
            {
                var qoute = noteLength / 128;
                var remainder = noteLength - (qoute - 1) * 128;
                noteContentLngth.Add((byte)remainder);
                noteContentLngth.Add((byte)qoute);
            }
            else
            {
                noteContentLngth.Add((byte)noteLength);
            }

            PART_1.AddRange(noteContentLngth);
            var part_1_ex = ConvertHexStringToBytes("1A 04 08 01 10 01");
            PART_1.AddRange(part_1_ex);

            List<byte> PART_2 = new List<byte>();
            PART_2.Add(0x28);
            PART_2.Add(0x2);
            PART_2.Add(0x1A);
            var PART_1_EX = ConvertHexStringToBytes("16 0A 08 08 00 10 FF FF FF FF 0F 10 00 1A 08 08 00 10 FF FF FF FF 0F 22");

            PART_2.AddRange(PART_1_EX);
            if (big == 1)
            {
                PART_2.Add((byte)0x1D);
                PART_2.Add((byte)0x0A);

            }
            else
            {

                PART_2.Add((byte)0x1C);
                PART_2.Add((byte)0x0A);

            }
            List<byte> PART_3 = new List<byte>();
            if (big == 1)
            {
                PART_3.Add((byte)0x1B);
                PART_3.Add((byte)0x0A);
            }
            else
            {
                PART_3.Add((byte)0x1A);
                PART_3.Add((byte)0x0A);
            }
            var PART_3_EX = ConvertHexStringToBytes("10 F6 EA 70 26 8E F8 40 C2 A9 9A A9 6E CD 73 31 E6");
            PART_3.AddRange(PART_3_EX);
            if (big == 1)
            {
                PART_3.Add((byte)0x12);
                PART_3.Add((byte)0x3);
            }
            else
            {
                PART_3.Add((byte)0x12);
                PART_3.Add((byte)0x2);

            }
            PART_3.Add((byte)0x8);

            PART_3.AddRange(noteContentLngth);



            var PART_3_EX1 = ConvertHexStringToBytes("12 02 08 01 2A");
            PART_3.AddRange(PART_3_EX1);

            List<byte> LastPart_ = new List<byte>();
            LastPart_.Add((byte)0x8);
            LastPart_.AddRange(noteContentLngth);
            // Equal counts mean every character took one UTF-8 byte; that case gets the tail 12 02
            // 18 01, and any other case gets 12 00.
            if (noteLength == NOTE_LENGTH.Count())
            {
                LastPart_.Add(0x12);
                LastPart_.Add(0x2);
                LastPart_.Add(0x18);
                LastPart_.Add(0x1);
            }
            else
            {
                LastPart_.Add(0x12);
                LastPart_.Add(0x00);
            }
            // A single byte holds the size of LastPart_, so that part must stay under 256 bytes.
            var PART_3_EX2 = LastPart_.Count;
            PART_3.Add((byte)PART_3_EX2);

            PART_3.AddRange(LastPart_);

            var SUMPART = 0;
            List<byte> body = new List<byte>();

            // SUMPART is the size of everything written after its own prefix: the 12 tag, the
            // byte-count prefix, the text, DEFAULTS and the three parts.
            SUMPART = NOTE_TYPE.Length + LENGTH_TYPE.Count() + NOTE_LENGTH.Length + DEFAULTS.Length + PART_1.Count + PART_2.Count + PART_3.Count;


            body.AddRange(DATA_BODY_TYPE);
            // The outer length covers 08 00 10 00, the 1A tag, SUMPART's prefix and SUMPART
            // itself. For example, SUMPART 100 gives 100 + 4 + 1 + 1 = 106, written as the single
            // byte 6A.
            var data_length = SUMPART + DATA_DATA_TYPE.Length + DEFAULTS_TYPE.Length;
            if (SUMPART >= 128)
            {
                data_length += 2;
            }
            else
            {

                data_length += 1;
            }
            if (data_length >= 128)
            {
                var high = data_length / 128;
                var small = data_length - (high - 1) * 128;
                body.Add((byte)small);
                body.Add((byte)high);
            }
            else
            {
                body.Add((byte)data_length);
            }

            body.AddRange(DATA_DATA_TYPE);
            body.AddRange(DEFAULTS_TYPE);
            if (SUMPART >= 128)
            {
                var high = SUMPART / 128;
                var small = SUMPART - (high - 1) * 128;
                body.Add((byte)small);
                body.Add((byte)high);
            }
            else
            {
                body.Add((byte)SUMPART);
            }
            body.AddRange(NOTE_TYPE);
            body.AddRange(LENGTH_TYPE);
            body.AddRange(NOTE_LENGTH);
            body.AddRange(DEFAULTS);
            body.AddRange(PART_1);
            body.AddRange(PART_2);
            body.AddRange(PART_3);
            return body.ToArray();
        }
        /// <summary>
        /// Returns the note text, or "" when decompression throws or analysisdata is null. The
        /// offsets assume the layout WirteNoteDateToContent writes, and input shorter than them
        /// raises an uncaught IndexOutOfRangeException.
        /// </summary>
        public static string AnalysisNoteData(Byte[] noteData, bool isdeCompress)
        {
            Byte[] analysisdata = null;
            if (isdeCompress)
            {
                try
                {

                    analysisdata = ZipHelper.Decompress(noteData);
                    var data = toHex(analysisdata);
                    var cc = System.Text.Encoding.UTF8.GetString(analysisdata);
                }
                catch
                {
                    analysisdata = null;
                }
            }

            else
            {
                analysisdata = noteData;
            }
            if (analysisdata == null)
            {
                return "";
            }
            // Picks one or two bytes for each size prefix from the total length, to land on the
            // UTF-8 byte count. With one-byte prefixes, 2 + 1 + 5 + 1 + 2 = 11, which matches
            // where the writer puts that count; the text then starts at 12.
            var length = analysisdata.Length - 4;
            var index = 2;
            if (length > 128)
            {
                index += 2;
            }
            else
            {
                index += 1;
            }
            index += 5;
            if (analysisdata.Length - 12 >= 128)
            {
                index += 2;
            }
            else
            {
                index += 1;
            }

            index += 2;
            List<byte> body = new List<byte>();
            // A first size byte of 128 or more starts a two-byte size, so copying starts one
            // byte later; either way, ll bytes are copied.
            int ll = analysisdata[index];
            if (ll >= 128)
            {
                ll = (ll & 0x7F) + analysisdata[index + 1] * 128;
                for (int i = index + 2; i < ll + index + 2; i++)
                {

                    var hex = string.Format("{0:x}", analysisdata[i]);
                    body.Add(analysisdata[i]);
                }
            }
            else

            {
                for (int i = index + 1; i < ll + index + 1; i++)
                {

                    var hex = string.Format("{0:x}", analysisdata[i]);
                    body.Add(analysisdata[i]);
                }
            }
            return Encoding.UTF8.GetString(body.ToArray());
        }
        /// <summary>
        /// Writes each byte as two uppercase hex digits. spaces lists group sizes, and a space goes
        /// in where each group ends. For six bytes and spaces {2, 3} the result is "0102 030405
        /// 06". Null data throws NullReferenceException.
        /// </summary>
        public static String toHex(byte[] data, params int[] spaces)
        {
            StringBuilder sb = new StringBuilder(data.Length * 3);

            int spacesPart = 0;
            int spacesIndex = 0;

            for (int i = 0; i < data.Length; i++)
            {
                if (spacesPart < spaces.Length && i == spacesIndex + spaces[spacesPart])
                {
                    sb.Append(' ');
                    spacesIndex += spaces[spacesPart];
                    spacesPart++;
                }

                sb.Append(toHex(data[i] >> 4));
                sb.Append(toHex(data[i] & 0x0F));
            }

            return sb.ToString();
        }

        /// <summary>
        /// Keeps only the low four bits, so any int maps to '0'-'9' or 'A'-'F'; for example, 11
        /// gives 'B'.
        /// </summary>
        private static char toHex(int value)
        {
            value &= 0x0F;
            if (0 <= value && value <= 9)
            {
                return (char)('0' + value);
            }
            else
            {
                return (char)('A' + (value - 10));
            }
        }
    }
}
