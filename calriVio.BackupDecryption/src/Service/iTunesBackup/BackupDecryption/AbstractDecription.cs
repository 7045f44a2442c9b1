using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.BackupManifestCache.Model;

namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    /// <summary>
    /// Decryptor of a backup whose records are the interactive models' MBFileRecord.
    /// </summary>
    public abstract class AbstractDecription : AbstractDecription<MBFileRecord, EncryptMediaRecord>
    {
    }

    /// <summary>
    /// What every backup decryptor holds: the backup folder and its Manifest.plist, the output
    /// folder, the password that VerifyPassword accepted, the progress of a run and its events.
    /// TRecord is the file record of the manifest, TMediaRecord that of an encrypted media file.
    /// </summary>
    public abstract class AbstractDecription<TRecord, TMediaRecord>
    {
        protected string backupFileDir;
        protected string targetDir;
        protected string password;
        protected Dictionary<string, object> manifestDic;

        /// <summary>Derived key of the keybag, kept for the password cache.</summary>
        protected byte[] dKey;

        /// <summary>Key of the encrypted media files.</summary>
        protected byte[] keys;

        protected int currentFile;
        protected int totalFiles;
        protected bool progressBreaked;

        /// <summary>Keys of the files also taken from the earlier backups of an incremental one.</summary>
        protected List<string> CompareFileKeys;
        protected bool isIncrease;

        /// <summary>Files stored under a folder named by the first two characters of their key.</summary>
        protected bool isOverTenVersion;

        protected ParentFolderModel BackupFolderModel;
        protected List<TMediaRecord> MediaRecords;

        /// <summary>The password that VerifyPassword accepted; empty after a refusal.</summary>
        public string Password
        {
            get { return password; }
        }

        public event Action<int, int> ProgressDetailEvent;
        public event Action<string> ProgressMessageEvent;
        public event Action ProgressCompletedEvent;
        public event Action ProgressErrorEvent;

        public abstract bool VerifyPassword(string password);

        public abstract void DecryptManifestDB(string sourcePath, string targPath);

        public abstract void EncryptManifestDB(string sourcePath, string targPath);

        public abstract void DoDecription();

        public abstract void DoDecription(List<TRecord> FileRecords);

        protected void OnProgressDetailEvent(int current, int total)
        {
            ProgressDetailEvent?.Invoke(current, total);
        }

        protected void OnProgressMessageEvent(string message)
        {
            ProgressMessageEvent?.Invoke(message);
        }

        protected void OnProgressCompletedEvent()
        {
            ProgressCompletedEvent?.Invoke();
        }

        protected void OnProgressErrorEvent()
        {
            ProgressErrorEvent?.Invoke();
        }

        protected static bool CompareBytes(byte[] first, byte[] second)
        {
            return first != null && second != null && first.SequenceEqual(second);
        }

        /// <summary>
        /// A file name with the characters a Windows file name cannot hold replaced by "_".
        /// </summary>
        protected static string ReplaceSpecialChar(string name)
        {
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                name = name.Replace(c, '_');
            }
            return name;
        }
    }
}
