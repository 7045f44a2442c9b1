using System.IO;
using System.Linq;
using calriVio.Utilities.FileOperation;

namespace calriVio.Utilities.CorrectString
{
    /// <summary>
    /// Makes names safe for the file system and takes names and extensions out of paths. Paths
    /// may come from Windows, iOS or Android, so both '/' and '\' count as separators, and the
    /// Try... methods never throw: a null or broken path gives an empty string.
    /// </summary>
    public static class CorrectStringTool
    {
        private static readonly char[] Separators = new char[] { '/', '\\' };

        /// <summary>
        /// Characters that Windows does not allow in a file name.
        /// </summary>
        private static readonly char[] SpecialChars = new char[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// 修正文件名：不能用于文件名的字符换成 "_"，去掉首尾空白和末尾的点。
        /// "a:b?.txt" gives "a_b_.txt"; null gives "".
        /// </summary>
        public static string CorrectFileName(this string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return "";
            }
            char[] invalid = Path.GetInvalidFileNameChars().Union(SpecialChars).ToArray();
            string name = new string(fileName.Select(c => invalid.Contains(c) || char.IsControl(c) ? '_' : c).ToArray());
            return name.Trim().TrimEnd('.');
        }

        /// <summary>
        /// Replaces every character that may not stand in a file name with "_"; for a folder name
        /// "." is replaced too.
        /// </summary>
        public static string GetCurrentCharsName(this string name, bool isFolder)
        {
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            return new string(name.Select(c => SpecialChars.Contains(c) || (isFolder && c == '.') ? '_' : c).ToArray());
        }

        /// <summary>
        /// "C:\a\b.mp3" gives "b.mp3".
        /// </summary>
        public static string TryGetFileName(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return path.Substring(path.LastIndexOfAny(Separators) + 1);
        }

        /// <summary>
        /// "C:\a\b.mp3" gives ".mp3"; a name without a dot gives "".
        /// </summary>
        public static string TryGetExtension(this string path)
        {
            string name = TryGetFileName(path);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot);
        }

        /// <summary>
        /// "C:\a\b.mp3" gives "b".
        /// </summary>
        public static string TryGetFileNameWithoutExtension(this string path)
        {
            string name = TryGetFileName(path);
            int dot = name.LastIndexOf('.');
            return dot < 0 ? name : name.Substring(0, dot);
        }

        /// <summary>
        /// "C:\a\b.mp3" gives "C:\a\b".
        /// </summary>
        public static string TryGetFilePathWithoutExtension(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            string extension = TryGetExtension(path);
            return path.Substring(0, path.Length - extension.Length);
        }

        /// <summary>
        /// The last name in the path, ignoring a trailing separator: "C:\a\b\" gives "b" and
        /// "/var/mobile/sms.db" gives "sms.db".
        /// </summary>
        public static string TryGetFolderName(this string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            return TryGetFileName(path.TrimEnd(Separators));
        }

        /// <summary>
        /// A free file path beside the given one: the path itself, or "name(n).ext".
        /// </summary>
        public static string GetAvailablePath(string path)
        {
            return FileTool.GetAvailableFilePath(path);
        }
    }
}
