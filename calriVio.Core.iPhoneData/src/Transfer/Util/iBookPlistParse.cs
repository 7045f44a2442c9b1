/*
 * Moves the device's Books.plist between the device and a local temporary copy. ParsePlist sets
 * the device and cache paths that SaveiBookPlist reuses, copies the file down, reads it into a
 * dictionary and deletes the local copy. SaveiBookPlist renames the device file to a _Backup name
 * and writes the dictionary locally as a binary plist. It then copies that file to the device,
 * deleting the backup on success or restoring it when the copy fails.
 */
using System.IO;
using System;
using System.Collections.Generic;
using calriVio.Utilities.Plist;

namespace calriVio.Core.iPhoneData.Transfer.Util
{


    public class iBookPlistParse : IDisposable
    {
        /// <summary>
        /// Set by ParsePlist, or by SaveiBookPlist when still empty. Both build the same
        /// Books/Books.plist path under the drive letter.
        /// </summary>
        private string DeviceiBookPlistPath { get; set; }

        private string CachePath { get; set; }

        /// <summary>
        /// parse book plist
        /// </summary>
        /// <param name="pod"></param>
        /// <returns></returns>
        public Dictionary<string, object> ParsePlist(IPod pod)
        {
            // Stays null when the device has no Books.plist or the copy left no local file. The
            // cast throws if the plist root is not a dictionary.
            Dictionary<string, object> dicPlist = null;
            DeviceiBookPlistPath = Path.Combine(pod.FileSystem.DriveLetter, "Books/Books.plist");
            CachePath = Path.Combine(pod.Session.TempFilesPath, "Books.plist");
            // A leftover copy from an earlier run is removed first, so the existence check after
            // the copy only passes for a fresh file.
            if (System.IO.File.Exists(CachePath))
            {
                System.IO.File.Delete(CachePath);
            }
            if (pod.FileSystem.FileExists(DeviceiBookPlistPath))
            {
                pod.FileSystem.CopyFileFromDevice(DeviceiBookPlistPath, CachePath);
                if (System.IO.File.Exists(CachePath))
                {
                    dicPlist = (Dictionary<string, object>)PListReadWrite.readPlist(CachePath);
                    // A failure to delete the local copy is ignored, since its contents are
                    // already in memory.
                    try
                    {
                        System.IO.File.Delete(CachePath);
                    }
                    catch
                    {
                    }
                }
            }
            return dicPlist;
        }

        /// <summary>
        /// save ibooks plist
        /// </summary>
        /// <param name="pod"></param>
        /// <param name="GlobaliBookPlistDic"></param>
        /// <returns></returns>
        public bool SaveiBookPlist(IPod pod, ref Dictionary<string, object> GlobaliBookPlistDic)
        {
            // True only when the new file reached the device. Otherwise false, whether the write
            // failed, the local file is missing or the copy failed.
            bool rslt = false;
            if (string.IsNullOrEmpty(CachePath))
            {
                CachePath = Path.Combine(pod.Session.TempFilesPath, "Books.plist");
            }
            if (string.IsNullOrEmpty(DeviceiBookPlistPath))
            {
                DeviceiBookPlistPath = Path.Combine(pod.FileSystem.DriveLetter, "Books/Books.plist");
            }
            if (System.IO.File.Exists(CachePath))
            {
                System.IO.File.Delete(CachePath);
            }
            if (pod.FileSystem.FileExists(DeviceiBookPlistPath))
            {
                // Because the file is renamed rather than copied, the device has no Books.plist
                // until the new one is copied up or the backup is renamed back.
                pod.FileSystem.Rename(DeviceiBookPlistPath, DeviceiBookPlistPath + "_Backup");
            }
            try
            {
                PListReadWrite.writeBinary(GlobaliBookPlistDic, CachePath);
            }
            catch
            {
                if (pod.FileSystem.FileExists(DeviceiBookPlistPath + "_Backup"))
                {
                    pod.FileSystem.Rename(DeviceiBookPlistPath + "_Backup", DeviceiBookPlistPath);
                }
                return rslt;
            }
            if (System.IO.File.Exists(CachePath))
            {
                try
                {
                    pod.FileSystem.CopyFileToDevice(CachePath, DeviceiBookPlistPath);
                    if (pod.FileSystem.FileExists(DeviceiBookPlistPath + "_Backup"))
                    {
                        pod.FileSystem.DeleteFile(DeviceiBookPlistPath + "_Backup");
                    }
                    rslt = true;
                }
                catch
                {
                    // On a failed copy, any partial device file is removed and the backup is
                    // renamed back, restoring the previous list.
                    if (pod.FileSystem.FileExists(DeviceiBookPlistPath + "_Backup"))
                    {
                        if (pod.FileSystem.FileExists(DeviceiBookPlistPath))
                        {
                            pod.FileSystem.DeleteFile(DeviceiBookPlistPath);
                        }
                        pod.FileSystem.Rename(DeviceiBookPlistPath + "_Backup", DeviceiBookPlistPath);
                    }
                }
            }
            return rslt;
        }

        #region IDisposable Members

        /// <summary>
        /// Only forces a garbage collection, since the class holds nothing that needs releasing
        /// between calls.
        /// </summary>
        public void Dispose()
        {
            // 垃圾回收
            GC.Collect();
        }

        #endregion
    }
}
