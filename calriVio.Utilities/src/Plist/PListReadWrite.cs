using Claunia.PropertyList;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace calriVio.Utilities.Plist
{
    /// <summary>
    /// Reads and writes property lists (XML or binary) through plist-cil, as plain .NET values:
    /// a dictionary is a Dictionary&lt;string, object&gt;, an array a List&lt;object&gt;, an integer
    /// a long, a real a double, a date a DateTime, data a byte[], plus string and bool. A keyed
    /// archive's uid is read as a dictionary holding "CF$UID", and such a dictionary is written
    /// back as a uid.
    /// </summary>
    public static class PListReadWrite
    {
        private const string UidKey = "CF$UID";

        /// <summary>
        /// When true (the default), characters that XML 1.0 does not allow are dropped from
        /// strings and keys written by writeXml; when false they are kept, written as character
        /// references.
        /// </summary>
        public static bool IsFilterSpecialCharacter { get; set; } = true;

        /// <summary>
        /// When true, the base64 text of data written by writeXml is broken into lines of 76
        /// characters; otherwise it is one line.
        /// </summary>
        public static bool InsertLineBreaks { get; set; }

        /// <summary>
        /// Reads a plist file (also as path.readPlist()). Throws when the file is missing or is no
        /// plist.
        /// </summary>
        public static object readPlist(this string path)
        {
            return ToValue(PropertyListParser.Parse(new FileInfo(path)));
        }

        /// <summary>
        /// Reads a plist held in memory. Throws when the bytes are no plist.
        /// </summary>
        public static object readPlist(byte[] data)
        {
            return ToValue(PropertyListParser.Parse(data));
        }

        /// <summary>
        /// The XML plist text of obj, or null when obj cannot be written.
        /// </summary>
        public static string writeXml(object obj)
        {
            try
            {
                return Encoding.UTF8.GetString(ToXmlBytes(obj));
            }
            catch (Exception ex)
            {
                Trace.TraceError("Write xml plist failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes obj to path as an XML plist, replacing the file.
        /// </summary>
        public static void writeXml(object obj, string path)
        {
            File.WriteAllBytes(path, ToXmlBytes(obj));
        }

        /// <summary>
        /// The binary plist of obj, or null when obj cannot be written.
        /// </summary>
        public static byte[] writeBinary(object obj)
        {
            try
            {
                return BinaryPropertyListWriter.WriteToArray(ToNSObject(obj));
            }
            catch (Exception ex)
            {
                Trace.TraceError("Write binary plist failed: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Writes obj to path as a binary plist, replacing the file.
        /// </summary>
        public static void writeBinary(object obj, string path)
        {
            File.WriteAllBytes(path, BinaryPropertyListWriter.WriteToArray(ToNSObject(obj)));
        }

        /// <summary>
        /// Writes obj to path as a binary plist; false, and a log entry, when that fails.
        /// </summary>
        public static bool WritePlist(object obj, string path)
        {
            try
            {
                writeBinary(obj, path);
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Write plist <{0}> failed: {1}", path, ex.Message));
                return false;
            }
        }

        #region reading

        private static object ToValue(NSObject ns)
        {
            switch (ns)
            {
                case null:
                    return null;
                case NSDictionary dict:
                    var result = new Dictionary<string, object>();
                    foreach (var pair in dict)
                    {
                        result[pair.Key] = ToValue(pair.Value);
                    }
                    return result;
                case NSArray array:
                    return array.Select(ToValue).ToList();
                case NSSet set:
                    return set.AllObjects().Select(ToValue).ToList();
                case NSNumber number:
                    if (number.isBoolean())
                        return number.ToBool();
                    if (number.isInteger())
                        return number.ToLong();
                    return number.ToDouble();
                case NSString text:
                    return text.Content;
                case NSData data:
                    return data.Bytes;
                case NSDate date:
                    return date.Date;
                case UID uid:
                    return new Dictionary<string, object>() { { UidKey, (long)uid.ToUInt64() } };
                default:
                    return ns.ToObject();
            }
        }

        #endregion

        #region writing

        private static NSObject ToNSObject(object obj)
        {
            switch (obj)
            {
                case null:
                    throw new ArgumentNullException(nameof(obj), "A plist cannot hold null.");
                case NSObject ns:
                    return ns;
                case string text:
                    return new NSString(text);
                case bool flag:
                    return new NSNumber(flag);
                case byte[] bytes:
                    return new NSData(bytes);
                case DateTime date:
                    return new NSDate(date);
                case object _ when IsReal(obj):
                    return new NSNumber(Convert.ToDouble(obj, CultureInfo.InvariantCulture));
                case object _ when IsInteger(obj):
                    return new NSNumber(Convert.ToInt64(obj, CultureInfo.InvariantCulture));
                case IDictionary dictionary:
                    if (IsUid(dictionary))
                        return new UID((ulong)Convert.ToInt64(dictionary[UidKey], CultureInfo.InvariantCulture));
                    var dict = new NSDictionary();
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        if (entry.Value != null)
                            dict.Add(entry.Key.ToString(), ToNSObject(entry.Value));
                    }
                    return dict;
                case IEnumerable items:
                    var array = new NSArray();
                    foreach (var item in items)
                    {
                        if (item != null)
                            array.Add(ToNSObject(item));
                    }
                    return array;
                default:
                    return new NSString(obj.ToString());
            }
        }

        private static bool IsReal(object obj)
        {
            return obj is float || obj is double || obj is decimal;
        }

        private static bool IsInteger(object obj)
        {
            return obj is Enum || obj is sbyte || obj is byte || obj is short || obj is ushort
                || obj is int || obj is uint || obj is long || obj is ulong;
        }

        private static bool IsUid(IDictionary dictionary)
        {
            return dictionary.Count == 1 && dictionary.Contains(UidKey) && !(dictionary[UidKey] is string);
        }

        /// <summary>
        /// Writes the XML form itself, so that InsertLineBreaks and IsFilterSpecialCharacter
        /// take effect. Null values inside dictionaries and arrays are left out.
        /// </summary>
        private static byte[] ToXmlBytes(object obj)
        {
            if (obj == null)
                throw new ArgumentNullException(nameof(obj), "A plist cannot hold null.");
            var settings = new XmlWriterSettings()
            {
                Encoding = new UTF8Encoding(false),
                Indent = true,
                IndentChars = "\t",
                NewLineChars = "\n",
                CheckCharacters = IsFilterSpecialCharacter,
            };
            using (var stream = new MemoryStream())
            {
                using (var writer = XmlWriter.Create(stream, settings))
                {
                    writer.WriteStartDocument();
                    writer.WriteDocType("plist", "-//Apple//DTD PLIST 1.0//EN", "http://www.apple.com/DTDs/PropertyList-1.0.dtd", null);
                    writer.WriteStartElement("plist");
                    writer.WriteAttributeString("version", "1.0");
                    WriteXmlValue(writer, obj is NSObject ns ? ToValue(ns) : obj);
                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                return stream.ToArray();
            }
        }

        private static void WriteXmlValue(XmlWriter writer, object obj)
        {
            switch (obj)
            {
                case NSObject ns:
                    WriteXmlValue(writer, ToValue(ns));
                    break;
                case string text:
                    writer.WriteElementString("string", FilterText(text));
                    break;
                case bool flag:
                    writer.WriteStartElement(flag ? "true" : "false");
                    writer.WriteEndElement();
                    break;
                case byte[] bytes:
                    writer.WriteElementString("data", Convert.ToBase64String(bytes,
                        InsertLineBreaks ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None));
                    break;
                case DateTime date:
                    writer.WriteElementString("date", date.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ", CultureInfo.InvariantCulture));
                    break;
                case object _ when IsReal(obj):
                    writer.WriteElementString("real", Convert.ToDouble(obj, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture));
                    break;
                case object _ when IsInteger(obj):
                    writer.WriteElementString("integer", Convert.ToInt64(obj, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
                    break;
                case IDictionary dictionary:
                    writer.WriteStartElement("dict");
                    foreach (DictionaryEntry entry in dictionary)
                    {
                        if (entry.Value == null)
                            continue;
                        writer.WriteElementString("key", FilterText(entry.Key.ToString()));
                        WriteXmlValue(writer, entry.Value);
                    }
                    writer.WriteEndElement();
                    break;
                case IEnumerable items:
                    writer.WriteStartElement("array");
                    foreach (var item in items)
                    {
                        if (item != null)
                            WriteXmlValue(writer, item);
                    }
                    writer.WriteEndElement();
                    break;
                default:
                    writer.WriteElementString("string", FilterText(obj.ToString()));
                    break;
            }
        }

        private static string FilterText(string text)
        {
            if (!IsFilterSpecialCharacter || string.IsNullOrEmpty(text))
                return text;
            var builder = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (char.IsHighSurrogate(c) && i + 1 < text.Length && char.IsLowSurrogate(text[i + 1]))
                {
                    builder.Append(c).Append(text[++i]);
                }
                else if (XmlConvert.IsXmlChar(c))
                {
                    builder.Append(c);
                }
            }
            return builder.ToString();
        }

        #endregion
    }
}
