/*
 * Turns Android storage paths into short relative paths that lay out files inside the backup
 * folder, and can derive a folder part from them.
 */
using System;
using System.Linq;

namespace calriVio.AndroidCore.Backup.Utils
{
    public static class AndroidPathUtil
    {
        /// <summary>
        /// Replace removes every occurrence, not just a prefix. For example,
        /// /storage/emulated/0/DCIM/a.jpg gives DCIM/a.jpg, and /storage/ABCD-1234/Music/x.mp3
        /// gives ABCD-1234/Music/x.mp3. Paths under /data/, /system/ or /hw_product/ keep only the
        /// file name.
        /// </summary>
        public static string CutAndroidPath(this string origin)
        {
            string newPath = origin.Replace("/storage/emulated/0/", "");
            if (newPath.StartsWith("/"))
            {
                newPath = newPath.Replace("/storage/emulated/0", "");
            }
            if (newPath.StartsWith("/storage/sdcard0"))
            {
                newPath = newPath.Replace("/storage/sdcard0", "").TrimStart('/');
            }
            if (newPath.StartsWith("/storage/"))
            {
                newPath = newPath.Replace("/storage/", "");
            }
            if (newPath.StartsWith("/data/"))
            {
                newPath = newPath.Substring(newPath.LastIndexOf("/") + 1);
            }
            if (newPath.StartsWith("/system/"))
            {
                newPath = newPath.Substring(newPath.LastIndexOf("/") + 1);
            }
            if (newPath.StartsWith("/hw_product/"))
            {
                newPath = newPath.Substring(newPath.LastIndexOf("/") + 1);
            }
            return newPath;
        }

        /// <summary>
        /// Cuts the path at the last / and then at the last \, and returns empty when the cut path
        /// had no separator. So a/b/c.jpg gives a/b, DCIM/a.jpg gives DCIM, and a.jpg gives empty.
        /// </summary>
        public static string GetAndroidFolder(this string origin)
        {
            string newPath = CutAndroidPath(origin);
            bool hasFolder = newPath.Contains("/") || newPath.Contains("\\");
            if (newPath.Contains("/"))
            {
                newPath = newPath.Substring(0, newPath.LastIndexOf("/"));
            }

            if (newPath.Contains("\\"))
            {
                newPath = newPath.Substring(0, newPath.LastIndexOf("\\"));
            }

            if (!hasFolder)
            {
                newPath = "";
            }
            
            return newPath;
        }
    }
}
