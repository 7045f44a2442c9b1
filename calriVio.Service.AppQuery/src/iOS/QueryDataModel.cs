using AppTrans.Interactive.Enums.SocialApp;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.AppQuery.Models;
using calriVio.Service.iTunesBackup.BackupDecryption;
using calriVio.Service.iTunesBackup.DataExtract;
using calriVio.Utilities.FileOperation;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BackupType = PhoneTrans.Enums.Backup.BackupEnum;

namespace calriVio.Service.AppQuery.iOS
{
    /// <summary>
    /// One backup opened by QueryBackup under a query key: where it lies (SouceBackupPath) and the
    /// folder that is read (QueryBackupPath: the same folder, or the unlocked copy of an encrypted
    /// one), its decryptor once the password was verified, and the apps read from it.
    /// </summary>
    internal class QueryDataModel
    {
        public string SouceBackupPath { get; set; }

        public string QueryBackupPath { get; set; }

        public string QueryKey { get; set; }

        public BackupType BackupType { get; set; }

        public bool IsEncrypted { get; set; }

        /// <summary>
        /// The apps are looked up in the store when set.
        /// </summary>
        public bool IsOriginaliTunes { get; set; }

        public Version Version { get; set; }

        public iOSBackupDataExtractor ExtractServices { get; set; }

        /// <summary>
        /// The apps of the backup, read once.
        /// </summary>
        public List<AppEntityModel> ApptransList { get; } = new List<AppEntityModel>();

        /// <summary>
        /// The package file of each social app in an AppTrans backup.
        /// </summary>
        public Dictionary<SocialAppEnum, string> SocialAppDic { get; } = new Dictionary<SocialAppEnum, string>();

        public byte[] BackupKeyBag { get; set; }

        public string InfoPath { get { return Path.Combine(QueryBackupPath, "Info.plist"); } }

        public string ManifestPPath { get { return Path.Combine(QueryBackupPath, "Manifest.plist"); } }

        internal AbstractDecription _decription = null;

        internal CancellationTokenSource _cancellation = null;

        /// <summary>
        /// The readable file of a backed-up file named by its key: "" once the query is cancelled.
        /// </summary>
        public string BackupData_EventDescryptFileByFileName(string fileName)
        {
            if (_cancellation?.IsCancellationRequested ?? false)
                return "";
            return GetReadableFile(fileName, () => ManifestManage.Instence.ReadManifestData(QueryBackupPath, Version, fileName));
        }

        /// <summary>
        /// The readable file of a backed-up file named by its record: "" for no record.
        /// </summary>
        public string BackupData_EventDescryptFileByMBFile(MBFileRecord file)
        {
            if (file == null)
                return "";
            return GetReadableFile(file.key, () => file);
        }

        /// <summary>
        /// A file lies under its key in the backup folder, or in the subfolder named by the key's
        /// first two characters. Unencrypted, that path is returned as it is (it may not exist).
        /// Encrypted, the file is decrypted to the same place in the query folder: null when
        /// nothing comes of it, the stored file when the manifest doesn't list it.
        /// </summary>
        private string GetReadableFile(string key, Func<MBFileRecord> getRecord)
        {
            string folder = File.Exists(Path.Combine(SouceBackupPath, key)) ? "" : key.Substring(0, 2);
            string sourceFile = Path.Combine(SouceBackupPath, folder, key);
            if (!IsEncrypted)
            {
                return sourceFile;
            }
            if (!File.Exists(sourceFile))
            {
                return null;
            }
            var record = getRecord();
            if (record == null)
            {
                return sourceFile;
            }
            string desFile = Path.Combine(QueryBackupPath, folder, key);
            Directory.CreateDirectory(Path.GetDirectoryName(desFile));
            if (_decription is DecriptionAbove4 dec)
            {
                dec.DecryptSingleFile(record, sourceFile, desFile, true);
                // An empty result counts as no result.
                if (File.Exists(desFile) && new FileInfo(desFile).Length == 0)
                {
                    FileTool.DeleteFile(desFile);
                }
            }
            else
            {
                _decription.DoDecription(new List<MBFileRecord>() { record });
            }
            return File.Exists(desFile) ? desFile : null;
        }
    }
}
