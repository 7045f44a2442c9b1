using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Claunia.PropertyList;
using PhoneTrans.Enums.Backup;

namespace calriVio.Utilities.Backup
{
    /// <summary>
    /// Tells which kind of backup a folder holds. A backup that the program writes itself notes
    /// its kind as a number under _backupTypeKey in the folder's info.plist; a folder without that
    /// key is an iTunes backup when it has an iTunes manifest.
    /// </summary>
    public static class BackupTool
    {
        /// <summary>
        /// The info.plist key that holds the backup kind (a BackupEnum number).
        /// </summary>
        public const string _backupTypeKey = "Backup Type";

        private static readonly string[] InfoNames = new string[] { "Info.plist", "info.plist" };
        private static readonly string[] ManifestNames = new string[] { "Manifest.plist", "Manifest.db", "Manifest.mbdb" };

        public static BackupEnum GetBackupType(string backupPath)
        {
            if (string.IsNullOrEmpty(backupPath) || !Directory.Exists(backupPath))
            {
                return BackupEnum.Unknown;
            }
            string infoPath = InfoNames.Select(p => Path.Combine(backupPath, p)).FirstOrDefault(File.Exists);
            if (infoPath != null)
            {
                try
                {
                    NSDictionary info = PropertyListParser.Parse(infoPath) as NSDictionary;
                    if (info != null && info.ContainsKey(_backupTypeKey) && info[_backupTypeKey] is NSNumber number)
                    {
                        return (BackupEnum)number.ToInt();
                    }
                }
                catch (Exception e)
                {
                    Trace.TraceWarning($"read <{infoPath}> failed: {e.Message}");
                }
            }
            if (ManifestNames.Any(p => File.Exists(Path.Combine(backupPath, p))))
            {
                return BackupEnum.iTunes;
            }
            return BackupEnum.Unknown;
        }
    }
}
