using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Utilities.FileOperation
{
    /// <summary>
    /// Folder helpers: delete, free names, sizes and copies. File-system errors are traced and
    /// handed to the optional callback instead of being thrown.
    /// </summary>
    public static class FolderTool
    {
        /// <summary>
        /// 删除文件夹及其全部内容（只读文件也删除）。文件夹不存在也算成功。
        /// </summary>
        /// <returns>true when the folder is gone</returns>
        public static bool DeleteFolder(string folderPath, Action<Exception> action = null)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return false;
            }
            try
            {
                if (Directory.Exists(folderPath))
                {
                    foreach (string file in Directory.GetFiles(folderPath, "*", SearchOption.AllDirectories))
                    {
                        File.SetAttributes(file, FileAttributes.Normal);
                    }
                    Directory.Delete(folderPath, true);
                }
                return !Directory.Exists(folderPath);
            }
            catch (Exception e)
            {
                Trace.TraceError($"delete folder <{folderPath}> failed: {e.Message}");
                action?.Invoke(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the path itself when nothing is there yet, otherwise the first free "path(n)":
        /// Backup, Backup(1), Backup(2) ... With create the folder is made as well.
        /// </summary>
        public static string GetAvailablePath(string folderPath, bool create = false)
        {
            if (string.IsNullOrEmpty(folderPath))
            {
                return folderPath;
            }
            string path = folderPath.TrimEnd('\\', '/');
            int index = 1;
            while (Directory.Exists(path) || File.Exists(path))
            {
                path = $"{folderPath.TrimEnd('\\', '/')}({index++})";
            }
            if (create)
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    Trace.TraceError($"create folder <{path}> failed: {e.Message}");
                }
            }
            return path;
        }

        /// <summary>
        /// Bytes of all files under the folder (a file path gives its own size); 0 when missing.
        /// </summary>
        public static long GetFolderSize(string folderPath)
        {
            long size = 0;
            try
            {
                if (File.Exists(folderPath))
                {
                    return new FileInfo(folderPath).Length;
                }
                if (!string.IsNullOrEmpty(folderPath) && Directory.Exists(folderPath))
                {
                    foreach (FileInfo file in new DirectoryInfo(folderPath).GetFiles("*", SearchOption.AllDirectories))
                    {
                        size += file.Length;
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError($"get size of folder <{folderPath}> failed: {e.Message}");
            }
            return size;
        }

        /// <summary>
        /// Copies the folder's files into target, creating it. copyAll takes the sub folders too;
        /// without it only the files at the top level are copied. The first failure stops the copy,
        /// goes to action and gives false.
        /// </summary>
        public static bool CopyFolder(string sourcePath, string targetPath, bool copyAll = true, Action<(string path, Exception exception)> action = null)
        {
            string current = sourcePath;
            try
            {
                Directory.CreateDirectory(targetPath);
                foreach (string file in Directory.GetFiles(sourcePath))
                {
                    current = file;
                    File.Copy(file, Path.Combine(targetPath, Path.GetFileName(file)), true);
                }
                if (copyAll)
                {
                    foreach (string folder in Directory.GetDirectories(sourcePath))
                    {
                        if (!CopyFolder(folder, Path.Combine(targetPath, Path.GetFileName(folder)), true, action))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Trace.TraceError($"copy <{current}> to <{targetPath}> failed: {e.Message}");
                action?.Invoke((current, e));
                return false;
            }
        }
    }
}
