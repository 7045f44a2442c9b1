using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;

namespace calriVio.Utilities.Extensions
{
    /// <summary>
    /// String helpers, most of them for paths.
    /// </summary>
    public static class StringExtension
    {
        /// <summary>
        /// string.Format on the text, which never throws: a broken format or too few arguments
        /// give the format itself back (traced).
        /// </summary>
        public static string Format(this string format, params object[] args)
        {
            if (format == null)
            {
                return "";
            }
            try
            {
                return string.Format(format, args ?? new object[0]);
            }
            catch (FormatException e)
            {
                Trace.TraceWarning($"format <{format}> failed: {e.Message}");
                return format;
            }
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The value, or "" for null (protobuf setters refuse null).
        /// </summary>
        public static string CheckValue(this string value)
        {
            return value ?? "";
        }

        /// <summary>
        /// Path.Combine with the string as first part.
        /// </summary>
        public static string Combine(this string path, params string[] paths)
        {
            string result = path ?? "";
            foreach (string part in paths)
            {
                result = Path.Combine(result, part ?? "");
            }
            return result;
        }

        public static bool IsExistsFile(this string path)
        {
            return !string.IsNullOrEmpty(path) && File.Exists(path);
        }

        public static bool IsExistsFolder(this string path)
        {
            return !string.IsNullOrEmpty(path) && Directory.Exists(path);
        }

        public static string GetFileName(this string path)
        {
            return path.TryGetFileName();
        }

        public static string GetFileNameWithoutExtension(this string path)
        {
            return path.TryGetFileNameWithoutExtension();
        }

        public static string GetExtension(this string path)
        {
            return path.TryGetExtension();
        }

        /// <summary>
        /// Bytes of the file, or of all files in the folder, at the path.
        /// </summary>
        public static long ToFolderSize(this string path)
        {
            return FolderTool.GetFolderSize(path);
        }

        /// <summary>
        /// The MD5 of the UTF-8 text as 32 lower-case hex digits: the same text always gives the
        /// same name, and the name is safe for the file system whatever the text holds.
        /// </summary>
        public static string EncryptString(this string value)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? ""));
                StringBuilder builder = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }
                return builder.ToString();
            }
        }
    }
}
