/*
 * Stands in for the vCard class of Thought.vCards, which the package registry does not serve: only
 * what calriVio.Social.Android.WhatsApp and calriVio.Service.WhatsApp call, reading a contact card's text and giving its formatted name (the FN
 * property) of the first card in it. The served FolkerKinzel.VCards cannot be used for it on .NET
 * Framework (it needs a package the registry does not serve), so the card text is read here: folded
 * lines are joined, vCard 2.1 quoted-printable values are decoded in their charset, and the escapes
 * of vCard 3.0 and 4.0 (\, \; \n \\) are undone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Thought.vCards
{
    public class vCard
    {
        /// <summary>
        /// Reads a card from its text.
        /// </summary>
        public vCard(TextReader input)
        {
            var lines = new List<string>();
            foreach (string line in Regex.Split(input.ReadToEnd(), "\r\n|\n|\r"))
            {
                if (lines.Count > 0 && line.Length > 0 && (line[0] == ' ' || line[0] == '\t'))
                {
                    // A folded line goes on after its first blank.
                    lines[lines.Count - 1] += line.Substring(1);
                }
                else if (lines.Count > 0 && lines[lines.Count - 1].EndsWith("=") && IsQuotedPrintable(lines[lines.Count - 1]))
                {
                    // A quoted-printable value goes on after a line that ends in "=".
                    lines[lines.Count - 1] = lines[lines.Count - 1].TrimEnd('=') + line;
                }
                else
                {
                    lines.Add(line);
                }
            }
            foreach (string line in lines)
            {
                if (line.Trim().Equals("END:VCARD", StringComparison.OrdinalIgnoreCase))
                {
                    break;
                }
                int colon = line.IndexOf(':');
                if (colon < 0)
                {
                    continue;
                }
                // [group.]NAME[;parameter...]:value
                string[] nameAndParameters = line.Substring(0, colon).Split(';');
                string name = nameAndParameters[0].Substring(nameAndParameters[0].IndexOf('.') + 1);
                if (name.Equals("FN", StringComparison.OrdinalIgnoreCase))
                {
                    string value = line.Substring(colon + 1);
                    FormattedName = IsQuotedPrintable(line) ? DecodeQuotedPrintable(value, Charset(nameAndParameters)) : Unescape(value);
                    break;
                }
            }
        }

        /// <summary>
        /// The card's formatted name (FN); null when it has none.
        /// </summary>
        public string FormattedName { get; }

        static bool IsQuotedPrintable(string line)
        {
            int colon = line.IndexOf(':');
            return colon > 0 && line.Substring(0, colon).Split(';').Skip(1)
                .Any(p => p.Trim().Equals("QUOTED-PRINTABLE", StringComparison.OrdinalIgnoreCase) || p.Trim().Equals("ENCODING=QUOTED-PRINTABLE", StringComparison.OrdinalIgnoreCase));
        }

        static Encoding Charset(string[] nameAndParameters)
        {
            string charset = nameAndParameters.Skip(1).Select(p => p.Trim())
                .FirstOrDefault(p => p.StartsWith("CHARSET=", StringComparison.OrdinalIgnoreCase));
            try
            {
                return charset != null ? Encoding.GetEncoding(charset.Substring("CHARSET=".Length)) : Encoding.UTF8;
            }
            catch (ArgumentException)
            {
                return Encoding.UTF8;
            }
        }

        static string DecodeQuotedPrintable(string value, Encoding encoding)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '=' && i + 2 < value.Length && Uri.IsHexDigit(value[i + 1]) && Uri.IsHexDigit(value[i + 2]))
                {
                    bytes.Add(Convert.ToByte(value.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else
                {
                    bytes.AddRange(encoding.GetBytes(value[i].ToString()));
                }
            }
            return encoding.GetString(bytes.ToArray());
        }

        static string Unescape(string value)
        {
            return Regex.Replace(value, @"\\([\\,;nN])", m => m.Groups[1].Value == "n" || m.Groups[1].Value == "N" ? "\n" : m.Groups[1].Value);
        }
    }
}
