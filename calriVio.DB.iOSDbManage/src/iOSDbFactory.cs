/*
 * Opens the data stores of a backup folder on demand. The constructor reads the backup's Product
 * Version from Info.plist. Each store property then builds that store's file path with
 * GetHigherVersionDb, checks that the file exists, and asks the Autofac container for the reader
 * registered under the version's enum key. Each property caches its reader in a field, so the
 * lookup and resolution run once and later reads return the same instance. A missing file yields
 * null plus a trace error instead. An optional callback is invoked with each store name before its
 * path is built, and CloseDb disposes whichever readers were created.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

using Autofac;

using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.Manifest;
using calriVio.DB.iOSDbManage.AutoFacDb;
using calriVio.DB.iOSDbManage.Enums;
using calriVio.DB.iOSDbManage.Keys;
using calriVio.DB.WhatsApp;
using calriVio.Utilities.Extensions;

using Claunia.PropertyList;

namespace calriVio.DB.iOSDbManage
{
    public partial class iOSDbFactory
    {
        #region Private Field

        private calriVio.Db.iOSDeviceDbService.IMessage _message;

        private calriVio.Db.iOSDeviceDbService.ICalendar _calendar;

        private calriVio.Db.iOSDeviceDbService.IReminder _reminder;

        private calriVio.Db.iOSDeviceDbService.IBookMark _bookMark;

        private calriVio.Db.iOSDeviceDbService.ICallHistory _callHistory;

        private calriVio.Db.iOSDeviceDbService.IContact _contact;

        private calriVio.Db.iOSDeviceDbService.INote _note;

        private calriVio.Db.iOSDeviceDbService.IPhoto _photo;

        private calriVio.Db.iOSDeviceDbService.IVoiceMemos _voiceMemos;

        private calriVio.DB.WhatsApp.iOSWhatsAppDb _whatsapp;
        private calriVio.DB.WhatsApp.AndroidWhatsAppDb _androidWhatsApp;

        private calriVio.Db.iOSDeviceDbService.IVoiceMail _voiceMail;

        private calriVio.Db.iOSDeviceDbService.IBooks _books;

        private calriVio.Db.iOSDeviceDbService.ISafariHistory _safariHistory;

        private calriVio.Db.iOSDeviceDbService.IAlarm _alarm;

        /// <summary>
        /// 通过IOS 11 中 Manifest.db 用于获取需要前后台升级中数据库名称变化情况。
        /// </summary>
        private calriVio.DB.Manifest.ManifestDb _manifest;

        private readonly Version _version;

        private readonly iOSVersionEnum _versionEnum;

        private readonly string _backupPath;

        /// <summary>
        /// Only IsNewNote looks under this path; every store file is looked up under _backupPath.
        /// </summary>
        private readonly string _backupRealPath;

        /// <summary>
        /// When true, CallHistory and SafariHistory resolve the v13 reader whatever the backup's
        /// own version is.
        /// </summary>
        private bool _isToDevice;

        #endregion

        /// <summary>
        /// Set only by the three-argument constructor; while it is null, GetHigherVersionDb skips
        /// the call.
        /// </summary>
        private Func<string, string> DecryptFileEvent;

        public iOSDbFactory(string backupPath, bool isToDevice = false)
        {
            // The folder must exist before anything else is read; otherwise construction stops
            // with an exception carrying the path.
            if (!Directory.Exists(backupPath))
            {
                throw new NullReferenceException("backup :" + backupPath + " not exit!");
            }
            _backupPath = backupPath;
            // The readonly field has no initializer and is still unassigned here, so it always
            // takes _backupPath; the three-argument constructor replaces it afterwards.
            if (string.IsNullOrEmpty(_backupRealPath))
            {
                _backupRealPath = _backupPath;
            }
            _isToDevice = isToDevice;
            // GetVersion throws when Info.plist can't be read, so a factory never exists without a
            // version; only the major number becomes the key for resolving readers.
            _version = GetVersion(backupPath);
            _versionEnum = _version.Major.ToEnum<iOSVersionEnum>();
        }

        public iOSDbFactory(string backupPath, Func<string, string> decryptFileCallBack, string backupRealPath)
            : this(backupPath, false)
        {
            DecryptFileEvent = decryptFileCallBack;
            // A null real path falls back to the backup path, which IsNewNote then searches.
            _backupRealPath = backupRealPath ?? backupPath;
        }

        public string BackupPath => _backupPath;

        #region Database

        /// <summary>
        /// 短信数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IMessage Message
        {
            get
            {
                // Every store property below repeats this pattern: return the cached reader, else
                // build the path, require the file, and resolve the keyed reader.
                if (this._message != null)
                {
                    return this._message;
                }
                // For backups of major version 10 or later this gives backup\3d\<name>; earlier
                // backups keep the file directly in the backup folder.
                var dbPath = GetHigherVersionDb(_backupPath, BackupDataKey.MESSAGE_DB_NAME, this._version); //短信数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    // Null is not cached, so a later read checks the disk again.
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    // ResolveKeyed picks the implementation registered under _versionEnum, and the
                    // NamedParameter supplies the constructor argument named dbPath.
                    this._message = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IMessage>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._message;
            }
        }


        /// <summary>
        /// IOS设备内部闹钟数据库实例
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IAlarm Alarm
        {
            get
            {
                if (this._alarm != null) return this._alarm;
                string plistsPath = string.Empty;

                // Major versions 10 and 11 keep alarms under ALARM_OLD_LIST_NAME; every other
                // version, earlier ones included, uses ALARM_PLIST_NAME.
                if (this._versionEnum == iOSVersionEnum.v10 || this._versionEnum == iOSVersionEnum.v11)
                {
                    plistsPath = GetHigherVersionDb(this._backupPath, BackupDataKey.ALARM_OLD_LIST_NAME, this._version);
                }
                else
                {
                    plistsPath = GetHigherVersionDb(this._backupPath, BackupDataKey.ALARM_PLIST_NAME, this._version);
                }
                if (!File.Exists(plistsPath))
                {
                    Trace.TraceError("not exist PlistPath: " + plistsPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._alarm = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IAlarm>(this._versionEnum, new NamedParameter("dbPath", plistsPath));
                }
                return this._alarm;
            }
        }

        /// <summary>
        /// 日历数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.ICalendar Calendar
        {
            get
            {
                if (this._calendar != null)
                {
                    return this._calendar;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.CALENDAR_DB_NAME, this._version); //日历数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    _calendar = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.ICalendar>(_versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return _calendar;
            }
        }


        /// <summary>
        /// 提醒事项数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IReminder Reminder
        {
            get
            {
                if (_reminder != null)
                {
                    return _reminder;
                }
                var dbPaths = new List<string>();
                // From major 13, reminder stores are separate files listed in Manifest.db. Every
                // entry whose relativePath contains the Reminders Stores folder contributes its
                // fileID, so there can be zero, one or several candidates.
                if (this._version.Major >= 13)
                {
                    (this._manifest as IDisposable)?.Dispose();
                    this._manifest = new ManifestDb(Path.Combine(this._backupPath, "Manifest.db"));
                    dbPaths = this._manifest.GetFiles(p => p.relativePath.Contains("Library/Reminders/Container_v1/Stores/")).Select(p => p.fileID).ToList();
                }
                else
                {
                    // Below major 13, reminders are read from the calendar store file.
                    dbPaths.Add(BackupDataKey.CALENDAR_DB_NAME);
                }

                var paths = dbPaths.Select(item => GetHigherVersionDb(this._backupPath, item, this._version));
                foreach (var dbPath in paths)
                {
                    if (!File.Exists(dbPath))
                    {
                        Trace.TraceError("not exist DbPath: " + dbPath + ".");
                        // With several candidates a missing one is skipped; below 13 the single
                        // candidate being missing means no reader.
                        if (_version.Major >= 13) continue;
                        else return null;
                    }
                    using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                    {
                        _reminder?.Dispose();
                        _reminder = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IReminder>(_versionEnum, new NamedParameter("dbPath", dbPath));
                    }
                    // The first reader whose CheckIsReal is true wins. If none passes, the last
                    // resolved reader is returned, and with no candidates at all the result is
                    // null.
                    if (_reminder.CheckIsReal()) break;
                }
                return _reminder;
            }
        }

        /// <summary>
        /// 书签数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IBookMark BookMark
        {
            get
            {
                if (this._bookMark != null)
                {
                    return this._bookMark;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.BOOKMARK_DB_NAME, this._version); //书签数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._bookMark = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IBookMark>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._bookMark;
            }
        }


        /// <summary>
        /// 通话历史数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.ICallHistory CallHistory
        {
            get
            {
                if (this._callHistory != null)
                {
                    return this._callHistory;
                }
                // The new call history name is tried first and the old one second; isNew records
                // which one exists and is passed to the reader. Example: with only the old file
                // present the loop runs twice and ends with isNew false.
                bool isNew = true;
                string dbPath;
                while (true)
                {
                    dbPath = GetHigherVersionDb(this._backupPath, isNew ? BackupDataKey.NEW_CALLHISTORY_DB_NAME : BackupDataKey.OLD_CALLHISTORY_DB_NAME, this._version); //通话历史数据库名称
                    if (File.Exists(dbPath)) break;
                    if (!isNew)
                    {
                        // Reached only when both the new and the old file are missing.
                        Trace.TraceError("not exist DbPath: " + dbPath + ".");
                        return null;
                    }
                    isNew = false;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    // _isToDevice forces the v13 reader regardless of the backup's version;
                    // otherwise the backup's own key is used.
                    _callHistory = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.ICallHistory>(_isToDevice ? iOSVersionEnum.v13 : _versionEnum, new NamedParameter("dbPath", dbPath), new NamedParameter("isNew", isNew));
                }

                return _callHistory;
            }
        }


        /// <summary>
        /// 联系人数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IContact Contact
        {
            get
            {
                if (this._contact != null)
                {
                    return this._contact;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.CONTACT_DB_NAME, this._version); //联系人数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._contact = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IContact>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._contact;
            }
        }

        private string _contactImageDbPath;

        /// <summary>
        /// 联系人图片路径
        /// </summary>
        public string ContactImageDbPath
        {
            get
            {
                // Unlike the readers, the cached path is reused only while its file still exists;
                // otherwise the lookup runs again and may return null.
                if (!string.IsNullOrEmpty(_contactImageDbPath) && File.Exists(_contactImageDbPath)) return _contactImageDbPath;
                var dbPath = GetHigherVersionDb(_backupPath, BackupDataKey.CONTACT_HEADER_DB_NAME, _version);//联系人头像数据库
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                _contactImageDbPath = dbPath;
                return _contactImageDbPath;
            }

        }


        /// <summary>
        /// 备忘录数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.INote Note
        {
            get
            {
                if (this._note != null)
                {
                    return this._note;
                }
                // Whether the evidence file exists decides which store is tried first.
                bool newNote = IsNewNote(this._backupRealPath);
                do
                {
                    var dbPath = (newNote) ? GetHigherVersionDb(this._backupPath, BackupDataKey.NEW_Note_DB_NAME, this._version) : GetHigherVersionDb(this._backupPath, BackupDataKey.NOTE_DB_NAME, this._version);//备忘录数据库名称

                    // A missing old store switches to the new one on the next pass; a missing new
                    // store ends with null.
                    if (!File.Exists(dbPath)) { if (newNote == false) { newNote = true; continue; } Trace.TraceError("not exist DbPath: " + dbPath + "."); return null; }
                    using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                    {
                        this._note?.Dispose();
                        this._note = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.INote>(this._versionEnum, new NamedParameter("dbPath", dbPath), new NamedParameter("isNew", newNote));
                    }
                    // A new store is accepted as is, while an old store with no data gives way to
                    // the new one on the next pass. Example: with the evidence absent, the old
                    // file present but CheckHasData false, and the new file present, the loop runs
                    // twice and returns the reader built with isNew true.
                    if (newNote || this._note.CheckHasData()) break;
                    newNote = true;
                } while (true);
                return this._note;
            }
        }


        /// <summary>
        /// 图片数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IPhoto Photo
        {
            get
            {
                if (this._photo != null)
                {
                    return this._photo;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.PHOTOS_DB_NAME, this._version); //图片数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._photo = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IPhoto>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._photo;
            }
        }


        /// <summary>
        /// 语音备忘录数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IVoiceMemos VoiceMemos
        {
            get
            {
                if (this._voiceMemos != null)
                {
                    return this._voiceMemos;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.VOICEMEMO_DB_NAME, this._version); //语音备忘录数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._voiceMemos = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IVoiceMemos>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._voiceMemos;
            }
        }


        /// <summary>
        /// IOS设备WhatsApp数据库
        /// </summary>
        public calriVio.DB.WhatsApp.iOSWhatsAppDb WhatsApp
        {
            get
            {
                if (this._whatsapp != null)
                {
                    return this._whatsapp;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.WHATSAPP_DB_NAME, this._version); //手机WhatsApp数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                // Built directly rather than through the container, so the version key plays no
                // part in which reader is used.
                this._whatsapp = new iOSWhatsAppDb(dbPath);

                return this._whatsapp;
            }
        }

        /// <summary>
        /// Android设备WhatsApp数据库
        /// </summary>
        public calriVio.DB.WhatsApp.AndroidWhatsAppDb AndroidWhatsApp
        {
            get
            {
                if (this._androidWhatsApp != null)
                {
                    return this._androidWhatsApp;
                }
                // Uses the same store name as WhatsApp; only the reader class built from it
                // differs.
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.WHATSAPP_DB_NAME, this._version); //手机WhatsApp数据库名称
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                this._androidWhatsApp = new AndroidWhatsAppDb(dbPath);

                return this._androidWhatsApp;
            }
        }

        /// <summary>
        /// 语音邮件数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IVoiceMail VoiceMail
        {
            get
            {
                if (this._voiceMail != null)
                {
                    return this._voiceMail;
                }
                var plistsPath = GetHigherVersionDb(this._backupPath, BackupDataKey.VOICEMAIL_DB_NAME, this._version); //语音邮件数据库名称
                if (!File.Exists(plistsPath))
                {
                    Trace.TraceError("not exist PlistPath: " + plistsPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._voiceMail = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IVoiceMail>(this._versionEnum, new NamedParameter("dbPath", plistsPath));
                }
                return this._voiceMail;
            }
        }


        /// <summary>
        /// 图书数据库
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.IBooks Books
        {
            get
            {
                if (this._books != null)
                {
                    return this._books;
                }
                var dbPath = GetHigherVersionDb(this._backupPath, BackupDataKey.IBOOKS_DB_NAME, this._version); //备份中图书数据库
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    this._books = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IBooks>(this._versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._books;
            }
        }

        /// <summary>
        /// IOS设备Safari历史记录
        /// </summary>
        public calriVio.Db.iOSDeviceDbService.ISafariHistory SafariHistory
        {
            get
            {
                if (this._safariHistory != null)
                {
                    return this._safariHistory;
                }
                // From major 13 the SAFARIHISTORY_13_DB_NAME file is opened; below that
                // SAFARIHISTORY_DB_NAME is.
                var dbPath = this._version.Major >= 13 ? GetHigherVersionDb(this._backupPath, BackupDataKey.SAFARIHISTORY_13_DB_NAME, this._version) : GetHigherVersionDb(this._backupPath, BackupDataKey.SAFARIHISTORY_DB_NAME, this._version);//备份中IOS设备Safari历史记录
                if (!File.Exists(dbPath))
                {
                    Trace.TraceError("not exist DbPath: " + dbPath + ".");
                    return null;
                }
                using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
                {
                    // As with CallHistory, _isToDevice forces the v13 reader.
                    this._safariHistory = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.ISafariHistory>(_isToDevice ? iOSVersionEnum.v13 : _versionEnum, new NamedParameter("dbPath", dbPath));
                }
                return this._safariHistory;
            }
        }

        #endregion

        public Version Version => _version;

        /// <summary>
        /// 解决不同版本db的问题
        /// </summary>
        /// <param name="backup"></param>
        /// <param name="dbName"></param>
        /// <param name="version"></param>
        /// <returns></returns>
        private string GetHigherVersionDb(string backup, string dbName, Version version)
        {
            // The callback receives the bare store name and runs before the path is built, so it
            // runs before every caller's File.Exists check.
            DecryptFileEvent?.Invoke(dbName);
            // The first two characters name the subfolder; a name shorter than two characters
            // makes Substring throw here.
            string preFix = dbName.Substring(0, 2);
            string resulte;
            // Example: MESSAGE_DB_NAME with version 9.3 gives backup\<name>, and with 12.4 gives
            // backup\3d\<name>.
            if (version.Major < 10) resulte = Path.Combine(backup, dbName);
            else resulte = Path.Combine(backup, preFix, dbName);
            return resulte;
        }

        /// <summary>
        /// 判断备份中是否使用新的备忘录数据库
        /// </summary>
        /// <param name="backup"></param>
        /// <returns></returns>
        private bool IsNewNote(string backup)
        {
            string preFix = BackupDataKey.IsNewNoetEvidence.Substring(0, 2);
            // If a subfolder named by the first two characters exists, only the nested location is
            // checked; otherwise the file is looked for directly in the backup folder. The result
            // is simply whether the evidence file exists there.
            if (Directory.Exists(Path.Combine(backup, preFix)))
            {
                if (File.Exists(Path.Combine(backup, preFix, BackupDataKey.IsNewNoetEvidence))) return true;
                return false;
            }
            else
            {
                if (File.Exists(Path.Combine(backup, BackupDataKey.IsNewNoetEvidence))) return true;
                return false;
            }
        }

        /// <summary>
        /// 获取备份的版本
        /// </summary>
        /// <param name="backup">备份的路径</param>
        /// <returns></returns>
        private Version GetVersion(string backup)
        {
            try
            {
                string plist_Info_Path = Path.Combine(backup, "Info.plist");
                // A missing file is only traced; the parse that follows then throws and lands in
                // the catch.
                if (!File.Exists(plist_Info_Path)) Trace.TraceError("Info.plist not exist!");
                // System.Version needs at least a major and a minor part, so "12.4.1" parses to
                // Major 12, while a bare "13" throws and ends in the exception below.
                return new Version(
                        ((NSDictionary)PropertyListParser.Parse(new FileInfo(plist_Info_Path))).ObjectForKey("Product Version").ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
            }
            // Reached only after a caught failure, because the try returns on success.
            throw new Exception("Version that does not exist!");
        }

        /// <summary>
        /// 根据版本和路径生成对应的数据库
        /// </summary>
        /// <param name="dbPath"></param>
        /// <param name="iosVersion"></param>
        public static calriVio.Db.iOSDeviceDbService.IPhoto AsIPhoto(string dbPath, Version iosVersion)
        {
            // Opens a photo store at any path for a given version. It returns null when the file
            // is missing or no version is given; otherwise it returns the reader keyed by the
            // version's major number. Nothing is cached on an instance.
            if (!File.Exists(dbPath) || iosVersion == null) return null;
            calriVio.Db.iOSDeviceDbService.IPhoto iphoto = null;
            iOSVersionEnum version = iosVersion.Major.ToEnum<iOSVersionEnum>();

            using (var scope = AutoFacDbManager.Container.BeginLifetimeScope())
            {
                iphoto = scope.ResolveKeyed<calriVio.Db.iOSDeviceDbService.IPhoto>(version, new NamedParameter("dbPath", dbPath));
            }
            return iphoto;
        }

        public void CloseDb()
        {
            // The null-conditional calls skip stores that were never opened.
            _message?.Dispose();
            _bookMark?.Dispose();
            _books?.Dispose();
            _calendar?.Dispose();
            _callHistory?.Dispose();
            _contact?.Dispose();
            _note?.Dispose();
            _photo?.Dispose();
            _safariHistory?.Dispose();
            _voiceMail?.Dispose();
            _voiceMemos?.Dispose();
            _whatsapp?.Dispose();
            _androidWhatsApp?.Dispose();
            _reminder?.Dispose();
            _alarm?.Dispose();
            (_manifest as IDisposable)?.Dispose();
        }

    }
}
