using System;
using System.IO;
using Claunia.PropertyList;
using calriVio.DB.iOSDbManage.Keys;
using calriVio.Utilities.Extensions;
using calriVio.DB.WhatsApp;
using calriVio.DB.Line;
using calriVio.DB.iOSDbManage.Enums;
using calriVio.DB.Viber;
using calriVio.DB.Manifest;

namespace calriVio.DB.iOSDbManage
{
    /// <summary>
    /// Opens the app databases of one backup folder on demand and caches each one, so later reads
    /// of the same property return the same instance.
    /// </summary>
    public class iOSDbFactory
    {
        #region field

        private iOSWhatsAppCallDb _whatsappCall;
        private iOSWhatsAppContactDb _whatsappContact;
        private iOSWhatsAppStickerDb _whatsappSticker;
        private iOSWhatsAppDb _whatsapp;

        private AndroidWhatsAppDb _androidWhatsApp;
        private iOSLine _iOSLine;
        private iOSViber _iOSViber;
        private ManifestDb _manifest;

        private readonly Version _version;
        private readonly iOSVersionEnum _versionEnum;

        private readonly string _backupPath;
        private readonly string _backupRealPath;

        /// <summary>
        /// When set, it is called with a database file name before that file's path is built, so
        /// the caller can decrypt the file in place first. Its return value is not used.
        /// </summary>
        private Func<string, string> DecryptFileEvent;

        #endregion

        #region ctor

        public iOSDbFactory(string backupPath)
        {
            // The folder must exist before anything else runs, because the OS version is read from
            // Info.plist inside it.
            if (!Directory.Exists(backupPath))
            {
                throw new NullReferenceException("backup :" + backupPath + " not exit!");
            }

            this._backupPath = backupPath;
            //iPhone 15 Pro Max备份加密时备份数据库文件存放目录dbFilePath有问题，导致无法识别备份数据库文件。
            if (string.IsNullOrEmpty(this._backupRealPath))
                this._backupRealPath = this._backupPath;

            // Version is read once here, and every later path choice depends on it.
            this._version = GetVersion(backupPath);
            // Only the major part selects the enum member. For example, "12.4.1" maps to v12.
            this._versionEnum = ((int)this._version.Major).ToEnum<iOSVersionEnum>();
        }

        /// <summary>
        /// Runs the single-argument constructor first, so the folder check and version read happen
        /// before the callback and real path are stored.
        /// </summary>
        public iOSDbFactory(string backupPath, Func<string, string> decryptFileCallBack, string backupRealPath)
            : this(backupPath)
        {
            this.DecryptFileEvent = decryptFileCallBack;
            //iPhone 15 Pro Max备份加密时备份数据库文件存放目录dbFilePath有问题，导致无法识别备份数据库文件。
            this._backupRealPath = backupRealPath ?? backupPath;
        }

        #endregion

        #region property

        public string BackupPath
        {
            get
            {
                return this._backupPath;
            }
        }

        public iOSWhatsAppDb WhatsApp
        {
            get
            {
                // A database that was not found is not cached, so each later read checks the disk
                // again and logs again.
                if (this._whatsapp != null)
                {
                    return this._whatsapp;
                }
                string dbName = BackupDataKey.WHATSAPP_DB_NAME;
                // The decrypt callback fires inside this call on every read that misses the cache,
                // including reads where the file then turns out to be absent.
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsapp = new iOSWhatsAppDb(dbPath);
                return this._whatsapp;
            }
        }

        public iOSWhatsAppContactDb WhatsAppContact
        {
            get
            {
                if (this._whatsappContact != null)
                {
                    return this._whatsappContact;
                }
                string dbName = BackupDataKey.WHATSAPP_CONTACT_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappContact = new iOSWhatsAppContactDb(dbPath);
                return this._whatsappContact;
            }
        }

        public iOSWhatsAppStickerDb WhatsAppSticker
        {
            get
            {
                if (this._whatsappSticker != null)
                {
                    return this._whatsappSticker;
                }
                string dbName = BackupDataKey.WHATSAPP_STICKER_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappSticker = new iOSWhatsAppStickerDb(dbPath);
                return this._whatsappSticker;
            }
        }

        public iOSWhatsAppCallDb WhatsAppCall
        {
            get
            {
                if (this._whatsappCall != null)
                {
                    return this._whatsappCall;
                }
                string dbName = BackupDataKey.WHATSAPP_CALL_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._whatsappCall = new iOSWhatsAppCallDb(dbPath);
                return this._whatsappCall;
            }
        }

        public AndroidWhatsAppDb AndroidWhatsApp
        {
            get
            {
                if (this._androidWhatsApp != null)
                {
                    return this._androidWhatsApp;
                }
                // Uses the same file name as the iOS WhatsApp database but caches a separate
                // instance, so both properties can hold the same file open at once.
                string dbName = BackupDataKey.WHATSAPP_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._androidWhatsApp = new AndroidWhatsAppDb(dbPath);
                return this._androidWhatsApp;
            }
        }

        public iOSLine iOSLine
        {
            get
            {
                if (this._iOSLine != null)
                {
                    return this._iOSLine;
                }
                // Line_DB_NAME_Dic must already hold an entry keyed by this exact backup path.
                // Otherwise the indexer throws KeyNotFoundException.
                string dbName = BackupDataKey.Line_DB_NAME_Dic[_backupPath];
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._iOSLine = new iOSLine(dbPath);
                return this._iOSLine;
            }
        }

        public iOSViber iOSViber
        {
            get
            {
                if (this._iOSViber != null)
                {
                    return this._iOSViber;
                }
                string dbName = BackupDataKey.Viber_DB_NAME;
                string dbPath = GetHigherVersionDb(_backupPath, dbName, _version);
                if (!File.Exists(dbPath))
                {
                    System.Diagnostics.Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._iOSViber = new iOSViber(dbPath);
                return this._iOSViber;
            }
        }

        public Version Version
        {
            get
            {
                return this._version;
            }
        }
        
        #endregion

        #region

        /// <summary>
        /// Backups with a major version below 10 keep files directly in the folder. Later ones nest
        /// each file in a subfolder named after its first two characters. For example, version 11
        /// and name "abcd" give backup/ab/abcd.
        /// </summary>
        private string GetHigherVersionDb(string backup, string dbName, Version version)
        {
            // The callback is invoked before the path is built, so decryption sees the bare file
            // name rather than a full path.
            DecryptFileEvent?.Invoke(dbName);

            // dbName must be at least two characters long, or Substring throws.
            string firstName = dbName.Substring(0, 2);
            string path;

            if (version.Major < 10)
            {
                path = System.IO.Path.Combine(backup, dbName);
            }
            else
            {
                path = System.IO.Path.Combine(backup, firstName, dbName);
            }
            return path;
        }

        /// <summary>
        /// Chooses the layout by whether the two-character subfolder exists, rather than by OS
        /// version, then looks for the evidence file there.
        /// </summary>
        private bool IsNewNote(string backup)
        {
            var notePath = BackupDataKey.IsNewNoetEvidence;

            string firstName = notePath.Substring(0, 2);
            //判断是否是新版Notes
            if (Directory.Exists(System.IO.Path.Combine(backup, firstName)))
            {
                if (File.Exists(System.IO.Path.Combine(backup, firstName, notePath)))
                {
                    return true;
                }
                return false;
            }
            else
            {
                if (File.Exists(System.IO.Path.Combine(backup, notePath)))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Any failure here falls back to 13.0.0, which selects the nested layout. This covers a
        /// missing Info.plist, a missing "Product Version" key, and an unparsable version string.
        /// </summary>
        private Version GetVersion(string backup)
        {
            try
            {
                //获取版本号
                string infoPath = System.IO.Path.Combine(backup, "Info.plist");
                // A missing file is only logged. Parsing then throws, and the catch returns the
                // fallback.
                if (!File.Exists(infoPath))
                {
                    System.Diagnostics.Trace.TraceError("Info.plist not exist!");
                }
                NSDictionary rootDict = (NSDictionary)PropertyListParser.Parse(new FileInfo(infoPath));
                return new Version(rootDict.ObjectForKey("Product Version").ToString());
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.StackTrace);
            }
            return new Version(13, 0, 0);
        }

        /// <summary>
        /// Disposes only the WhatsApp and AndroidWhatsApp instances. The cached fields are not
        /// cleared afterwards.
        /// </summary>
        public void CloseDb()
        {
            this._whatsapp?.Dispose();
            this._androidWhatsApp?.Dispose();
        }

        #endregion
    }
}
