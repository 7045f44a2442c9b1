using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace calriVio.Utilities.FileOperation
{
    /// <summary>
    /// File helpers used all over the program: copy with progress, delete, free names, sizes and
    /// whole-file reads and writes. File-system errors are traced and handed to the optional error
    /// callback instead of being thrown.
    /// </summary>
    public static class FileTool
    {
        /// <summary>
        /// CopyFile's result for a full disk (the negated Windows error ERROR_HANDLE_DISK_FULL).
        /// </summary>
        public const int DiskFullError = -39;

        private const int ERROR_HANDLE_DISK_FULL = 39;
        private const int ERROR_DISK_FULL = 112;
        private const int CopyBufferSize = 1024 * 1024;

        /// <summary>
        /// 删除文件。文件不存在也算成功；只读属性会先去掉。
        /// </summary>
        /// <returns>true when no file is left at the path</returns>
        public static bool DeleteFile(string filePath, Action<Exception> action = null)
        {
            if (string.IsNullOrEmpty(filePath))
            {
                return false;
            }
            try
            {
                if (File.Exists(filePath))
                {
                    File.SetAttributes(filePath, FileAttributes.Normal);
                    File.Delete(filePath);
                }
                return !File.Exists(filePath);
            }
            catch (Exception e)
            {
                Trace.TraceError($"delete file <{filePath}> failed: {e.Message}");
                action?.Invoke(e);
                return false;
            }
        }

        /// <summary>
        /// 复制文件，目标文件夹不存在时先创建，已有的目标文件被覆盖。
        /// progress receives (total bytes, bytes of this chunk, percent done).
        /// </summary>
        /// <returns>0 on success, DiskFullError when the disk is full, -1 on any other failure</returns>
        public static int CopyFile(string sourcePath, string targetPath, Action<long, long, double> progress = null, Action<(string path, Exception exception)> action = null)
        {
            try
            {
                string folder = Path.GetDirectoryName(targetPath);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                using (FileStream input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (FileStream output = new FileStream(targetPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    long total = input.Length;
                    long copied = 0;
                    byte[] buffer = new byte[CopyBufferSize];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        copied += read;
                        progress?.Invoke(total, read, total == 0 ? 100 : copied * 100.0 / total);
                    }
                    if (total == 0)
                    {
                        progress?.Invoke(0, 0, 100);
                    }
                }
                return 0;
            }
            catch (Exception e)
            {
                Trace.TraceError($"copy file <{sourcePath}> to <{targetPath}> failed: {e.Message}");
                action?.Invoke((sourcePath, e));
                int code = e.HResult & 0xFFFF;
                if (e is IOException && (code == ERROR_HANDLE_DISK_FULL || code == ERROR_DISK_FULL))
                {
                    return DiskFullError;
                }
                return -1;
            }
        }

        /// <summary>
        /// Returns the path itself when nothing is there yet, otherwise the first free
        /// "name(n).ext" beside it: a.jpg, a(1).jpg, a(2).jpg ...
        /// </summary>
        public static string GetAvailableFilePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath) || (!File.Exists(filePath) && !Directory.Exists(filePath)))
            {
                return filePath;
            }
            string folder = Path.GetDirectoryName(filePath) ?? "";
            string name = Path.GetFileNameWithoutExtension(filePath);
            string extension = Path.GetExtension(filePath);
            int index = 1;
            string path;
            do
            {
                path = Path.Combine(folder, $"{name}({index++}){extension}");
            }
            while (File.Exists(path) || Directory.Exists(path));
            return path;
        }

        /// <summary>
        /// 文件大小（字节），文件不存在或读不到时为 0。
        /// </summary>
        public static long GetFileSize(string filePath)
        {
            try
            {
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    return new FileInfo(filePath).Length;
                }
            }
            catch (Exception e)
            {
                Trace.TraceError($"get size of <{filePath}> failed: {e.Message}");
            }
            return 0;
        }

        /// <summary>
        /// Reads the whole file, or gives null when it is missing or cannot be read.
        /// </summary>
        public static byte[] ReadFile(string filePath)
        {
            try
            {
                if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
                {
                    return File.ReadAllBytes(filePath);
                }
            }
            catch (Exception e)
            {
                Trace.TraceError($"read file <{filePath}> failed: {e.Message}");
            }
            return null;
        }

        /// <summary>
        /// Writes the bytes to the file, creating its folder and replacing what was there.
        /// </summary>
        public static bool SaveFile(string filePath, byte[] data)
        {
            try
            {
                string folder = Path.GetDirectoryName(filePath);
                if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.WriteAllBytes(filePath, data ?? new byte[0]);
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError($"save file <{filePath}> failed: {e.Message}");
                return false;
            }
        }

        /// <summary>
        /// Writes the text as UTF-8, creating the folder and replacing what was there.
        /// </summary>
        public static bool SaveFile(string filePath, string text)
        {
            return SaveFile(filePath, Encoding.UTF8.GetBytes(text ?? ""));
        }

        /// <summary>
        /// Creates (or empties) the file and hands its stream to action, closing it afterwards.
        /// When the file cannot be created, action gets null and the error goes to error.
        /// </summary>
        public static void CreateFile(string filePath, Action<Stream> action, Action<(string path, Exception exception)> error = null)
        {
            UseStream(filePath, FileMode.Create, FileAccess.ReadWrite, action, error);
        }

        /// <summary>
        /// Opens the file for reading and hands its stream to action, closing it afterwards.
        /// When the file cannot be opened, action gets null and the error goes to error.
        /// </summary>
        public static void OpenFile(string filePath, Action<Stream> action, Action<(string path, Exception exception)> error = null)
        {
            UseStream(filePath, FileMode.Open, FileAccess.Read, action, error);
        }

        /// <summary>
        /// MD5 of the file as 32 upper-case hex digits; "" when it is missing or unreadable.
        /// </summary>
        public static string GetFileMD5(string filePath)
        {
            try
            {
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    return "";
                }
                using (FileStream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (MD5 md5 = MD5.Create())
                {
                    return ToHex(md5.ComputeHash(stream));
                }
            }
            catch (Exception e)
            {
                Trace.TraceError($"md5 of <{filePath}> failed: {e.Message}");
                return "";
            }
        }

        /// <summary>
        /// MD5 of the UTF-8 text as 32 upper-case hex digits.
        /// </summary>
        public static string GetStringMD5(string value)
        {
            return GetByteMD5(Encoding.UTF8.GetBytes(value ?? ""));
        }

        /// <summary>
        /// MD5 of the bytes as 32 upper-case hex digits.
        /// </summary>
        public static string GetByteMD5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
            {
                return ToHex(md5.ComputeHash(data ?? new byte[0]));
            }
        }

        /// <summary>
        /// Whether the file exists and its MD5 is the given one (any case).
        /// </summary>
        public static bool MatchFileMD5(string filePath, string md5)
        {
            string fileMD5 = GetFileMD5(filePath);
            return fileMD5.Length > 0 && string.Equals(fileMD5, md5?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static string ToHex(byte[] hash)
        {
            StringBuilder builder = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                builder.Append(b.ToString("X2"));
            }
            return builder.ToString();
        }

        private static void UseStream(string filePath, FileMode mode, FileAccess access, Action<Stream> action, Action<(string path, Exception exception)> error)
        {
            FileStream stream = null;
            try
            {
                if (mode == FileMode.Create)
                {
                    string folder = Path.GetDirectoryName(filePath);
                    if (!string.IsNullOrEmpty(folder) && !Directory.Exists(folder))
                    {
                        Directory.CreateDirectory(folder);
                    }
                }
                stream = new FileStream(filePath, mode, access, FileShare.Read);
            }
            catch (Exception e)
            {
                Trace.TraceError($"open file <{filePath}> failed: {e.Message}");
                error?.Invoke((filePath, e));
            }
            using (stream)
            {
                action?.Invoke(stream);
            }
        }
    }
}
