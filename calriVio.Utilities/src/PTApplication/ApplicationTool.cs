using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace calriVio.Utilities.PTApplication
{
    /// <summary>
    /// The program's folders under the user's application-data folder, and the trial state the
    /// transfers read. Every Get...Path method creates its folder when it is missing.
    /// </summary>
    public static class ApplicationTool
    {
        private const string ProjectName = "PhoneTrans";

        /// <summary>
        /// How many items of a category a trial transfer takes.
        /// </summary>
        public static int _limitCount = 10;

        /// <summary>
        /// True while the copy is not registered: transfers then keep to _limitCount.
        /// </summary>
        public static bool _isFreeTrialVersion = true;

        /// <summary>
        /// True for the quick phone-to-phone transfer, to which the trial cap applies.
        /// </summary>
        public static bool _isQuickTransfer = true;

        /// <summary>
        /// Set by the shell once the native libraries for this process are copied beside the exe;
        /// device connection waits for it.
        /// </summary>
        public static volatile bool IsCopyDllFinished;

        public static string GetProjectName()
        {
            return ProjectName;
        }

        public static string GetAPPDATAPath()
        {
            return CreateFolder(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProjectName));
        }

        /// <summary>
        /// Working files of a run; emptied by ClearCachePath when the program closes.
        /// </summary>
        public static string GetApplicationCachePath()
        {
            return CreateFolder(Path.Combine(GetAPPDATAPath(), "Cache"));
        }

        public static string GetAppDataTempPath()
        {
            return CreateFolder(Path.Combine(GetAPPDATAPath(), "Temp"));
        }

        /// <summary>
        /// A temporary folder of its own for name (a device serial number, for example).
        /// </summary>
        public static string GetProgramTempPath(string name)
        {
            return CreateFolder(Path.Combine(GetAppDataTempPath(), name));
        }

        public static string GetErrorLogPath()
        {
            return CreateFolder(Path.Combine(GetAPPDATAPath(), "ErrorLog"));
        }

        public static string GetAttachmentTempPath()
        {
            return CreateFolder(Path.Combine(GetApplicationCachePath(), "Attachment"));
        }

        public static string GetAttachmentTempFolder(string name)
        {
            return CreateFolder(Path.Combine(GetAttachmentTempPath(), name));
        }

        public static string GetApplicationSyncMediaCachePath()
        {
            return CreateFolder(Path.Combine(GetApplicationCachePath(), "SyncMedia"));
        }

        public static string GetWallPaperTempPath()
        {
            return CreateFolder(Path.Combine(GetAppDataTempPath(), "WallPaper"));
        }

        public static string GetLocalSaveTempPath()
        {
            return CreateFolder(Path.Combine(GetAppDataTempPath(), "LocalSave"));
        }

        /// <summary>
        /// The folder exported documents of one kind go to: basePath\PhoneTrans\name.
        /// </summary>
        public static string GetExportDocPath(string basePath, string name)
        {
            return CreateFolder(Path.Combine(basePath, ProjectName, name));
        }

        /// <summary>
        /// The path of the ringtone export settings plist; the file may not exist.
        /// </summary>
        public static string GetRingtoneSettingConfig()
        {
            return Path.Combine(GetAPPDATAPath(), "RingtoneSetting.plist");
        }

        /// <summary>
        /// The settings dictionary of an export settings plist, or null when it cannot be read or
        /// its root is no dictionary.
        /// </summary>
        public static Dictionary<string, object> ReadExportSettingConfig(string path)
        {
            try
            {
                return PListReadWrite.readPlist(path) as Dictionary<string, object>;
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Read export setting <{0}> failed: {1}", path, ex.Message));
                return null;
            }
        }

        /// <summary>
        /// Keeps a copy of a database read from a device, under DBBackup\type\folderName.
        /// </summary>
        public static void BackupDataBaseToFolder(string dbPath, string folderName, string type)
        {
            var folder = CreateFolder(Path.Combine(GetAPPDATAPath(), "DBBackup", type, folderName));
            File.Copy(dbPath, Path.Combine(folder, Path.GetFileName(dbPath)), true);
        }

        /// <summary>
        /// Deletes what the cache folder holds. A file in use is left and logged.
        /// </summary>
        public static void ClearCachePath()
        {
            var cachePath = GetApplicationCachePath();
            foreach (var file in Directory.GetFiles(cachePath))
            {
                try
                {
                    File.Delete(file);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("Clear cache file <{0}> failed: {1}", file, ex.Message));
                }
            }
            foreach (var folder in Directory.GetDirectories(cachePath))
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning(string.Format("Clear cache folder <{0}> failed: {1}", folder, ex.Message));
                }
            }
        }

        private static string CreateFolder(string path)
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }
    }
}
