/*
 * Reads the file list of an iOS backup manifest into ManifestDataModel objects, caches it per
 * manifest, and edits Manifest.db and Manifest.plist to add, patch or remove entries.
 * ReadManifestDataList is the hub: it reads the iOS version from Info.plist, picks the manifest
 * file, parses it through ManifestExtractService.mbdb, then hands each domain group to a
 * thread-pool worker that fills ManifestCacheDictionary and signals an AutoResetEvent when the
 * last one ends; the lookup helpers all call it and filter its result. The write side reads
 * existing Files rows, adds missing parent folders, builds keyed-archive plist blobs per record
 * and inserts them, or patches size and hash inside stored blobs. Blobs go from dictionaries to
 * XML text and then through Core Foundation calls to the stored form, and back again.
 */
using calriVio.Core.iTunesAPI;
using calriVio.DB.BackupRecord.BackupRecordEntity;
using calriVio.DB.Manifest;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.BackupManifestCache;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.TimeStamp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace calriVio.Service.iTunesBackup.DataExtract
{
    /// <summary>
    /// One shared object is reached through Instence. The read state below (iosVersion, _readCount,
    /// _totalCount, _readEvent, _readFailed) belongs to the read in progress and is reset each time
    /// ReadManifestDataList takes _readLock, so only one read uses it at a time.
    /// </summary>
    public class ManifestManage
    {
        /// <summary>
        /// Version of the backup being parsed; it is set in ReadManifestDataList before the workers
        /// are queued, and each worker reads it in GetBackUpFileInfo to choose the data file
        /// layout.
        /// </summary>
        private Version iosVersion;

        /// <summary>
        /// Number of domain workers finished in the current read; the worker whose increment makes
        /// it equal to _totalCount, the number of domain groups, sets _readEvent.
        /// </summary>
        private int _readCount = 0;

        private int _totalCount = 0;

        private AutoResetEvent _readEvent;

        /// <summary>
        /// Set by any worker that throws; ReadManifestDataList then returns the domains it
        /// collected but removes the cache entry.
        /// </summary>
        private bool _readFailed;

        /// <summary>
        /// Static, so it guards the read state for every instance; CleanData takes it too, so the
        /// cache cannot be cleared while a read is filling it.
        /// </summary>
        private static readonly object _readLock = new object();

        private static ManifestManage _instence;

        /// <summary>
        /// Domain matched by substring in GetLineDataKey for the talk.sqlite path; _lineNewDomain
        /// below is tried only when that search finds nothing.
        /// </summary>
        private string _lineDomain = "AppDomain-jp.naver.line";

        private string _lineNewDomain = "AppDomainGroup-group.com.linecorp.line";
        /// <summary>
        /// Maps the key computed from the manifest file to its models. Workers append whole domain
        /// groups under _lockAddMbFile, so the records of one domain stay together in manifest
        /// order, while the order of the domains follows worker completion.
        /// </summary>
        public Dictionary<string, List<ManifestDataModel>> ManifestCacheDictionary { get; } = new Dictionary<string, List<ManifestDataModel>>();

        /// <summary>
        /// Guards the appends to ManifestCacheDictionary from the thread-pool workers.
        /// </summary>
        private readonly object _lockAddMbFile = new object();
        /// <summary>
        /// Private, so Instence is the only way to obtain an object.
        /// </summary>
        private ManifestManage()
        {

        }

        /// <summary>
        /// The instance is created on first access and reused afterwards.
        /// </summary>
        public static ManifestManage Instence
        {
            get { return _instence ?? (_instence = new ManifestManage()); }
        }

        /// <summary>
        /// Checked once, after the key is computed and before any parsing; a cancel requested later
        /// does not stop a read that has started.
        /// </summary>
        public CancellationTokenSource CancellationToken { get; set; }

        /// <summary>
        /// Read ManifestData
        /// </summary>
        /// <param name="backupPath"></param>
        /// <returns></returns>
        public List<ManifestDataModel> ReadManifestDataList(string backupPath, Expression<Func<MBFileRecord, bool>> expression = null)
        {
            // GetVersion runs first, so a backup folder without a readable Info.plist fails here
            // before the manifest is located; GetManifestPath then throws if the folder itself is
            // missing.
            var version = GetVersion(backupPath);
            var manifestPath = GetManifestPath(backupPath);
            var manifests = new List<ManifestDataModel>();
            var databaseName = manifestPath;
            //如果当前操作存在的数据和上一步操作的不一致，则重新读取。
            var key = string.Empty;

            lock (_readLock)
            {
                // The value FileTool.GetFileMD5 returns for the manifest file is the cache key.
                // Example: two calls on the same unchanged manifest give the same key, and the
                // second call skips parsing. An empty key parses every time and caches nothing,
                // because workers store nothing under an empty key.
                key = FileTool.GetFileMD5(databaseName);

                     if (CancellationToken != null)
                {
                    if (CancellationToken.Token.IsCancellationRequested)
                    {
                        return new List<ManifestDataModel>();
                    }
                }

                // Reset before the cache check, so a count or failure left by an earlier read
                // cannot release or spoil this one.
                _readCount = 0;
                _readFailed = false;

                // Created fresh for every read; it is set only when every grouped domain has been
                // processed, whether or not a worker failed. WaitOne below blocks until then, so
                // this lock is held across the whole parallel read.
                _readEvent = new AutoResetEvent(false);
                if (string.IsNullOrEmpty(key) || !ManifestCacheDictionary.ContainsKey(key))
                {
                    iosVersion = version;

                    List<MBFileRecord> records = null;
                    // Example: Product Version 9.3.5 has Major 9 and goes to ReadMBDB; 10.0.2 goes
                    // to ReadMBSqliteDB. GetManifestPath chose the file separately, by which file
                    // exists.
                    records = version.Major < 10 ? ManifestExtractService.mbdb.ReadMBDB(manifestPath) : ManifestExtractService.mbdb.ReadMBSqliteDB(manifestPath);

                    if (records != null && records.Any())
                    {
                        // One work item per domain. Example: 1200 records in 40 domains queue 40
                        // work items and _totalCount becomes 40; the worker whose increment
                        // reaches 40 sets the event.
                        var mbFileRecords = records.GroupBy(p => p.Domain);

                        if (mbFileRecords != null)
                        {
                            _totalCount = mbFileRecords.Count();
                        }

                        var lockAddMbFile = new object();

                        foreach (var item in mbFileRecords)
                        {
                            // Each work item gets the group, the cache, the manifest's directory
                            // as backup folder and the cache key as one tuple;
                            // CreateManifestDataModel casts the state back to this exact tuple
                            // shape, so the two must change together.
                            var args =
                            (
                                Item: item,
                                ManifestCacheDictionary: ManifestCacheDictionary,
                                Lock: lockAddMbFile,
                                BackupPath: Path.GetDirectoryName(manifestPath),
                                Key: key
                            );
                            // QueueUserWorkItem returns before the work runs, so workers may
                            // finish while later ones are still being queued; this is why
                            // _totalCount is set before the first item is queued.
                            ThreadPool.QueueUserWorkItem(CreateManifestDataModel, args);
                        }

                        if (_totalCount > 0)
                        {
                            Trace.TraceInformation("Waitint to read manifest.");
                            // Blocks, still holding _readLock, until the worker that completes the
                            // count signals; every worker increments the counter whether it
                            // succeeded or failed.
                            _readEvent.WaitOne();
                            Trace.TraceInformation("Read manifest finished.");
                        }

                    }

                }

                // This runs inside the lock and reads the cache through TryGetValue. If nothing was
                // stored under the key (an empty hash, an empty or null record list, or every worker
                // failing), an empty list is returned.
                List<ManifestDataModel> cached;
                if (string.IsNullOrEmpty(key) || !ManifestCacheDictionary.TryGetValue(key, out cached))
                {
                    return manifests;
                }

                // After a failed worker the domains read are still returned, but they are not kept
                // as the cache, so the next call reads the manifest again.
                if (_readFailed)
                {
                    ManifestCacheDictionary.Remove(key);
                }

                if (expression == null)
                {
                    // Without a filter the cached models are copied into a new list, so the caller
                    // can change that list without touching the cache; the model objects
                    // themselves are shared with it.
                    cached.ForEach(p => manifests.Add(p));
                }
                else
                {
                    // The expression is compiled on each call and run against each model's
                    // MbFileRecord; FindAll returns a new list in cache order.
                    var func = expression.Compile();
                    manifests = cached.FindAll(p => func(p.MbFileRecord));
                }
            }

            return manifests;
        }

        /// <summary>
        /// Get Line data Key.
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="manifestDatas"></param>
        /// <returns></returns>
        internal string GetLineDataKey(string backupPath, List<ManifestDataModel> manifestDatas = null)
        {
            try
            {
                // Passing an already read list avoids a second call into ReadManifestDataList and
                // its lock.
                if (manifestDatas == null)
                {
                    manifestDatas = ReadManifestDataList(backupPath);
                }

                // The first search wants a path ending in /talk.sqlite inside a domain containing
                // _lineDomain; its first match wins.
                var chatDatabases = manifestDatas.FindAll(f => f.FileDomain.Contains(_lineDomain) && f.FilePath.EndsWith("/talk.sqlite"));

                if (chatDatabases.Any())
                {
                    return chatDatabases.FirstOrDefault().MbFileRecord.key;
                }

                // Tried only when the first search finds nothing; here the last match in list
                // order wins.
                chatDatabases = manifestDatas.FindAll(f => f.FileDomain.Contains(_lineNewDomain) && f.FilePath.EndsWith("/Messages/Line.sqlite"));

                if (chatDatabases.Any())
                {
                    return chatDatabases.LastOrDefault().MbFileRecord.key;
                }

                // An empty string means neither search found a database.
                return "";
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Get sigle file record
        /// </summary>
        /// <param name="backupPath">the backup file path</param>
        /// <param name="key"></param>
        /// <returns></returns>
        public MBFileRecord GetSignleFileRecord(string backupPath, string key)
        {
            // The key filter runs against the cached list, so the first lookup on a backup pays
            // for the full manifest read and later lookups reuse it.
            var manifestDatas = ReadManifestDataList(backupPath, i => i.key == key);
            return manifestDatas?.FirstOrDefault()?.MbFileRecord;
        }

        /// <summary>
        /// update mdb content file info
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="item"></param>
        /// <returns></returns>
        public string UpdateMBDBContentFileInfo(string filePath, MBFileRecord item)
        {
            return ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(filePath, item);
        }


        public List<MBFileRecord> GetMBFileRecords(string backupPath, Expression<Func<MBFileRecord, bool>> expression = null)
        {
            var manifestDatas = ReadManifestDataList(backupPath, expression);
            if (manifestDatas == null)
            {
                return null;
            }


            return manifestDatas.Select(p => p.MbFileRecord).ToList();
        }

        public MBFileRecord ReadManifestData(string backupPath, Version version, string fileKey)
        {
            // Returns the record whose key equals fileKey, or null when none matches or the read
            // was cancelled.
            return ReadManifestDataList(backupPath, p => p.key == fileKey).Select(p => p.MbFileRecord).FirstOrDefault();
        }

        private string GetManifestPath(string backupPath)
        {
            // Manifest.db is preferred; when it is absent, the Manifest.mbdb path is returned as
            // is for the reader to open, and a missing backup folder raises NullReferenceException
            // carrying the path.
            if (Directory.Exists(backupPath))
            {
                var manifestPath = Path.Combine(backupPath, "Manifest.db");
                if (!File.Exists(manifestPath))
                {
                    manifestPath = Path.Combine(backupPath, "Manifest.mbdb");
                }
                return manifestPath;
            }
            throw new NullReferenceException("not exist " + backupPath);
        }

        /// <summary>
        /// new thread
        /// </summary>
        /// <param name="state"></param>
        private void CreateManifestDataModel(object state)
        {
            // The cast must match the tuple built in ReadManifestDataList field for field.
            var argument = ((IGrouping<string, MBFileRecord> Item, Dictionary<string, List<ManifestDataModel>> ManifestCacheDictionary, object Lock, string BackupPath, string Key))state;

            try
            {
                // Models for the whole domain are built locally and added to the cache in one
                // step, so a failure partway leaves none of this domain's models in the cache.
                var manifestDataModels = new List<ManifestDataModel>();
                foreach (var s in argument.Item)
                {
                    var model = new ManifestDataModel(s);

                    model.BackupPath = argument.BackupPath;

                    model.Data = s.data;

                    // Fills path, name, size, time and existence fields from the data file in the
                    // backup folder.
                    GetBackUpFileInfo(argument.BackupPath, s.key, s.Path, model);

                    manifestDataModels.Add(model);
                }

                lock (_lockAddMbFile)
                {
                    // An empty key stores nothing, which makes ReadManifestDataList return an
                    // empty list for that read.
                    if (!string.IsNullOrEmpty(argument.Key))
                    {
                        // The first worker to finish creates the list under the key; later ones
                        // append to it.
                        if (argument.ManifestCacheDictionary.ContainsKey(argument.Key))
                        {
                            argument.ManifestCacheDictionary[argument.Key].AddRange(manifestDataModels);
                        }
                        else
                        {
                            argument.ManifestCacheDictionary.Add(argument.Key, manifestDataModels);
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // On failure the read is marked as failed, so the reader does not keep the partial
                // cache.
                // The counter below is still incremented.
                _readFailed = true;
                Trace.TraceError("manifest manager: create model failed, domain: " + argument.Item.Key + ", message: " + ex.Message);
            }


            // Only the worker whose increment reaches the total releases the wait.
            if (Interlocked.Increment(ref _readCount) == _totalCount)
            {
                _readEvent?.Set();
            }
        }

        /// <summary>
        /// get backup-file detail info
        /// </summary>
        /// <param name="BackUpFolder">the backup-file file path</param>
        /// <param name="key"></param>
        /// <param name="path"></param>
        /// <param name="ManifestDataItem"></param>
        private void GetBackUpFileInfo(string BackUpFolder, string key, string path, ManifestDataModel ManifestDataItem)
        {
            // An empty folder leaves the model with only what the constructor and the caller set.
            if (string.IsNullOrEmpty(BackUpFolder))
            {
                return;
            }
            var FileManifestFile = "";
            // Example for Major 10 and up: key abcdef0123 in folder F maps to F\ab\abcdef0123; for
            // older versions every data file sits directly in F.
            if (iosVersion.Major >= 10)
            {
                FileManifestFile = Path.Combine(Path.Combine(BackUpFolder, key.Substring(0, 2)), key);
            }
            else
            {
                FileManifestFile = Path.Combine(BackUpFolder, key);
            }
            ManifestDataItem.FileBackUpPath = FileManifestFile;
            if (File.Exists(FileManifestFile))
            {
                // The file name is the last segment of the device path split on '/'. Example:
                // Documents/a/b.txt gives b.txt.
                string[] Temp = path.Split('/');
                if (Temp.Length != 0)
                {
                    var FileName = Temp[Temp.Length - 1];

                    // Names containing any character listed in CheckSpecialChar are passed through
                    // CorrectStringTool before being stored.
                    if (CheckSpecialChar(FileName, false))
                    {
                        FileName = CorrectStringTool.GetCurrentCharsName(FileName, false);
                    }
                    ManifestDataItem.FileName = FileName;
                }

                try
                {
                    // Size and time come from the data file in the backup, not from the manifest
                    // record; a failure here is logged and the flags below are still set.
                    FileInfo file = new FileInfo(FileManifestFile);
                    ManifestDataItem.FileSize = file.Length;
                    // EditTime uses the file's creation time, formatted as yyyy-MM-dd HH:mm:ss.
                    ManifestDataItem.EditTime = file.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Manifest file size and tiem exception:" + ex.Message);
                }
                ManifestDataItem.IsFile = true;
                ManifestDataItem.IsFileExist = true;
            }
            else
            {
                // For a missing data file EditTime comes from the backup folder's creation time
                // and IsFileExist is false; FileName, FileSize and IsFile are not assigned on this
                // branch.
                FileInfo file = new FileInfo(BackUpFolder);
                ManifestDataItem.EditTime = file.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                ManifestDataItem.IsFileExist = false;
            }
        }

        /// <summary>
        /// checking file name and folder name
        /// </summary>
        /// <param name="ValidateString"></param>
        /// <param name="Folder"></param>
        /// <returns></returns>
        private bool CheckSpecialChar(string ValidateString, bool Folder)
        {
            // Folder mode also treats '.' as special; the only call in this class passes false.
            // Example: "a:b.txt" contains ':' and returns true; "a.b" returns false in file mode
            // and true in folder mode.
            string[] SpecilString = { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" };
            string[] SpecilString_Folder = { "\\", "/", ":", "*", "?", "\"", "<", ">", "|", "." };
            bool HaveSpecil = false;
            if (Folder)
            {
                foreach (var c in SpecilString_Folder)
                {
                    if (ValidateString.Contains(c))
                    {
                        HaveSpecil = true;
                        break;
                    }
                }
                return HaveSpecil;
            }
            else
            {
                foreach (var c in SpecilString)
                {
                    if (ValidateString.Contains(c))
                    {
                        HaveSpecil = true;
                        break;
                    }
                }
                return HaveSpecil;
            }
        }


        /// <summary>
        /// Inserts rows that are already built; nothing happens when manifestPath has no
        /// Manifest.db, and the database is disposed even if the insert throws.
        /// </summary>
        public void InsertManifestDB(string manifestPath, Files mBFiles)
        {
            var manifestdbPath = Path.Combine(manifestPath, "Manifest.db");

            if (File.Exists(manifestdbPath))
            {
                var files = new ManifestDb(manifestdbPath);
                try
                {
                    files.InsertFilesTable(mBFiles);
                }
                finally
                {
                    files.Dispose();
                }
            }

        }

        /// <summary>
        /// Recover data,update or insert into manifest db
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="updateFile"></param>
        public void InsertManifestDB(string manifestPath, List<MBFileRecord> updateFile)
        {
            // manifestPath is the backup folder, not the database file.
            var manifestdbPath = Path.Combine(manifestPath, "Manifest.db");

            if (File.Exists(manifestdbPath))
            {
                var manifestdb = new ManifestDb(manifestdbPath);
                try
                {
                var fileRecords = manifestdb.GetFiles();
                // CheckFolder must run before CreateFiles: it appends missing parent folder
                // records to updateFile, which changes the caller's list, and those records then
                // go through CreateFiles like any other.
                CheckFolder(updateFile, fileRecords);
                var files = CreateFiles(manifestPath, updateFile, fileRecords);
                manifestdb.InsertFilesTable(files);
                // CheckPoint runs only after a successful insert; the database is disposed either
                // way.
                manifestdb.CheckPoint();
                }
                finally
                {
                    manifestdb.Dispose();
                }

            }
        }

        /// <summary>
        /// create file list
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="updateFile"></param>
        /// <param name="fileRecords"></param>
        /// <returns></returns>
        private List<Files> CreateFiles(string manifestPath, List<MBFileRecord> updateFile, List<Files> fileRecords)
        {
            var result = new List<Files>();
            foreach (var item in updateFile)
            {
                var isCreate = false;
                // Only records whose key is not yet a fileID in Manifest.db become rows; existing
                // rows are left untouched, so this method does not update an entry that is already
                // present.
                if (fileRecords.Find(p => p.fileID.Equals(item.key)) == null)
                {
                    isCreate = true;
                }

                if (isCreate)
                {
                    try
                    {
                        int flags = 0;
                        // The top four bits of Mode give the type used for flags below. Example:
                        // Mode 0x81A4 & 0xF000 is 0x8000, giving flags 1; 0x41ED gives 0x4000 and
                        // flags 2.
                        var fileType = item.Mode & 0Xf000;
                        // The data file is looked up in the two-character subfolder named by the
                        // key, the same layout GetBackUpFileInfo uses for Major 10 and up.
                        var targetSubFolder = Path.Combine(manifestPath, item.key.Substring(0, 2));
                        var targetFile = Path.Combine(targetSubFolder, item.key);
                        byte[] fileBytes = null;
                        // A record that carries its own fileByte is stored as is; no blob is built
                        // and no hash is computed.
                        if (item.fileByte != null)
                        {
                            fileBytes = item.fileByte;
                        }
                        else
                        {
                            byte[] targethashStr = null;
                            if (File.Exists(targetFile))
                            {
                                // Branch order matters: a path containing "sms" wins over the
                                // later tests, and every string test is case-insensitive through
                                // ToLower.
                                if (item.Path.ToLower().Contains("sms"))
                                {
                                    // Size and SHA-1 are recomputed from the data file and written
                                    // into the record before the blob is built. A .jpg path gets
                                    // the message blob with the hash object; any other sms path
                                    // gets it without the hash but with ProtectionClass 3.
                                    var sizeAndHash = UpdateManifestDBFile(targetSubFolder, item.key);
                                    item.FileLength = sizeAndHash.Size;
                                    targethashStr = sizeAndHash.HashStr;
                                    if (item.Path.ToLower().EndsWith(".jpg"))
                                    {
                                        fileBytes = CreateMessageManifestFileBytes(item, targethashStr);
                                    }
                                    else
                                    {
                                        fileBytes = CreateMessageManifestFileBytes(item, targethashStr, false, true);
                                    }
                                }
                                else if (item.Path.ToLower().Contains("voicemail") || item.Domain.ToLower().Contains("line"))
                                {
                                    // Voicemail paths and any domain containing "line" anywhere
                                    // get the voicemail blob, which embeds the recomputed hash.
                                    var sizeAndHash = UpdateManifestDBFile(targetSubFolder, item.key);
                                    item.FileLength = sizeAndHash.Size;
                                    targethashStr = sizeAndHash.HashStr;
                                    fileBytes = CreateVoiceMailManifestFileBytes(item, targethashStr);
                                }
                                else if (item.Domain.ToLower().Contains("whatsapp") || item.Domain.ToLower().Contains("viber"))
                                {
                                    // Domains containing either checked substring get a blob with
                                    // current time stamps and ProtectionClass taken from
                                    // item.flag; no hash is computed.
                                    fileBytes = CreateWhatsAppManifestFileBytes(item);
                                }
                                else
                                {
                                    // Any other record gets the note blob with its own time stamps
                                    // and size.
                                    fileBytes = CreateNoteManifestFileBytes(item);
                                }

                            }
                            else
                            {
                                // With no data file on disk no hash is computed, and the message
                                // and note builders are called with isFile false, which gives
                                // ProtectionClass 0.
                                if (item.Path.ToLower().Contains("sms"))
                                {
                                    fileBytes = CreateMessageManifestFileBytes(item, targethashStr, false, false);
                                }
                                else if (item.Domain.ToLower().Contains("whatsapp") || item.Domain.ToLower().Contains("viber"))
                                {
                                    fileBytes = CreateWhatsAppManifestFileBytes(item, false);
                                }
                                else
                                {
                                    fileBytes = CreateNoteManifestFileBytes(item, false);
                                }
                            }
                        }

                        if (fileType == 0X4000)//folder
                        {
                            flags = 2;
                        }
                        else if (fileType == 0X8000)//file
                        {
                            flags = 1;
                        }
                        else
                        {
                            // Types other than the two handled keep the record's own flagType.
                            flags = item.flagType;
                        }
                        // Each new row takes fileID, domain and relativePath from the record and
                        // its blob from the branch above; the blob is null if the builder's
                        // serialization failed.
                        result.Add(new Files
                        {
                            fileID = item.key,
                            domain = item.Domain,
                            relativePath = item.Path,
                            flags = flags,
                            file = fileBytes
                        });
                    }
                    catch (Exception ex)
                    {
                        // A failing record is logged and left out; the remaining records are still
                        // processed.
                        Trace.TraceError("Message:" + ex.Message + ",Stack:" + ex.StackTrace);
                    }
                }
            }

            return result;

        }

        /// <summary>
        /// Delete domain data in Manifest.db (Files)
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="sqlString"></param>
        /// <returns></returns>
        public bool DeleteDomains(string manifestPath, string sqlString)
        {
            Trace.TraceInformation("Delete Domain Backup Save Path :" + manifestPath);
            var manifestdbPath = "";
            // Accepts either the database file path or the folder that holds it.
            if (manifestPath.EndsWith("Manifest.db"))
            {
                manifestdbPath = manifestPath;
            }
            else
            {
                manifestdbPath = Path.Combine(manifestPath, "Manifest.db");
            }

            if (File.Exists(manifestdbPath))
            {
                try
                {
                    ManifestDb manifestDb = new ManifestDb(manifestdbPath);
                    // When the database object has no connection, nothing is deleted and true is
                    // still returned.
                    if (manifestDb.Db != null)
                    {
                        try
                        {
                            // The delete runs in a transaction. On error it is rolled back and the
                            // method returns false.
                            manifestDb.BeginTran();
                            manifestDb.DeleteFiles(sqlString);
                            manifestDb.CommitTran();
                            manifestDb.CheckPoint();
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceWarning($" Delete ManifestDb Error:{ex}");
                            manifestDb.RollBackTrans();
                            return false;
                        }
                        finally
                        {
                            manifestDb.Dispose();
                        }

                    }
                    return true;
                }
                catch (Exception ex)
                {
                    // A failure while opening the database is logged and the method returns false.
                    Trace.TraceWarning($" Create ManifestDb Error:{ex}");
                }

            }
            return false;
        }
        /// <summary>
        /// Delete plist data ni Manifest.plist(Applications)
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="domains"></param>
        /// <returns></returns>
        public bool DeletePlists(string manifestPath, List<string> domains)
        {
            var manifestdbPath = "";
            // Accepts either the plist file path or the folder that holds it.
            if (manifestPath.EndsWith("Manifest.plist"))
            {
                manifestdbPath = manifestPath;
            }
            else
            {
                manifestdbPath = Path.Combine(manifestPath, "Manifest.plist");
            }
            if (File.Exists(manifestdbPath))
            {
                try
                {
                    var manifestPlistData = PListReadWrite.readPlist(manifestdbPath) as Dictionary<string, object>;
                    if (manifestPlistData != null)
                    {
                        if (manifestPlistData.ContainsKey("Applications"))
                        {
                            var applications = new Dictionary<string, object>();
                            // An application entry is kept when its key occurs inside some entry
                            // of domains; all others are dropped. Example: domains
                            // {"AppDomain-com.a.b"} keeps key com.a.b and drops every other key;
                            // an empty domains list empties Applications.
                            foreach (var domain in manifestPlistData["Applications"] as Dictionary<string, object>)
                            {
                                if (domains.Any(p => p.Contains(domain.Key)))
                                {
                                    applications[domain.Key] = domain.Value;
                                }
                            }
                            manifestPlistData["Applications"] = applications;
                        }

                        // The plist is written back even when it has no Applications key; a plist
                        // whose top level is not a dictionary is not written, yet true is
                        // returned.
                        PListReadWrite.WritePlist(manifestPlistData, manifestdbPath);
                    }
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning($" Create ManifestDb Error:{ex}");
                }

            }
            return false;
        }
        /// <summary>
        /// create sql
        /// </summary>
        /// <param name="likeNoDeleteDomain"></param>
        /// <param name="noDeleteDomain"></param>
        /// <param name="likeDeleteDomain"></param>
        /// <param name="deleteDomain"></param>
        /// <returns></returns>
        public string CreateSQl(string[] likeNoDeleteDomain, string[] noDeleteDomain, string[] likeDeleteDomain,
            string[] deleteDomain)
        {
            // The result has the form (deleteLike OR deleteIn) AND (keepNotLike AND keepNotIn).
            // Single quotes are doubled so that values stay inside the SQL literals. Example: like
            // delete {"whatsapp"}, keep {"AppDomain-x"} gives "((domain LIKE '%whatsapp%')) AND (
            // domain NOT in ('AppDomain-x'))".
            StringBuilder str = new StringBuilder();
            str.Append("(");
            if (likeDeleteDomain != null && likeDeleteDomain.Length != 0)
            {
                str.Append("(");
                for (int i = 0; i < likeDeleteDomain.Length; i++)
                {
                    // A null entry yields domain LIKE '%%', which matches any non-null domain.
                    str.Append("domain LIKE '%" + likeDeleteDomain[i]?.Replace("'", "''") + "%'");
                    if (i != likeDeleteDomain.Length - 1)
                    {
                        str.Append(" OR ");
                    }
                }
                str.Append(")");
            }

            if (deleteDomain != null && deleteDomain.Length != 0)
            {
                if (likeDeleteDomain != null && likeDeleteDomain.Length != 0)
                {
                    str.Append(" OR ");
                }
                // Example: like {"a","b"} and exact {"c"} give ((domain LIKE '%a%' OR domain LIKE
                // '%b%') OR  domain in ('c')), with two spaces before "domain".
                str.Append(" domain in (");
                for (int i = 0; i < deleteDomain.Length; i++)
                {
                    str.Append("'" + deleteDomain[i]?.Replace("'", "''") + "'");
                    if (i != deleteDomain.Length - 1)
                    {
                        str.Append(",");
                    }
                }
                str.Append(")");
            }

            str.Append(")");

            // "AND" is added only when a keep array has entries, and the keep half is enclosed in
            // parentheses. Both delete arrays empty leave "()".
            bool hasKeep = (likeNoDeleteDomain != null && likeNoDeleteDomain.Length != 0) || (noDeleteDomain != null && noDeleteDomain.Length != 0);
            if (hasKeep)
            {
                str.Append(" AND (");
            }

            if (likeNoDeleteDomain != null && likeNoDeleteDomain.Length != 0)
            {
                str.Append("(");
                for (int i = 0; i < likeNoDeleteDomain.Length; i++)
                {
                    // Keep patterns are joined with AND, so a domain must avoid every pattern to
                    // be selected.
                    str.Append("domain NOT LIKE '%" + likeNoDeleteDomain[i]?.Replace("'", "''") + "%'");
                    if (i != likeNoDeleteDomain.Length - 1)
                    {
                        str.Append(" AND ");
                    }
                }
                str.Append(")");
            }

            if (noDeleteDomain != null && noDeleteDomain.Length != 0)
            {
                if (likeNoDeleteDomain != null && likeNoDeleteDomain.Length != 0)
                {
                    // There is no space after "AND"; the next part starts with one.
                    str.Append(" AND");
                }
                str.Append(" domain NOT in (");
                for (int i = 0; i < noDeleteDomain.Length; i++)
                {
                    str.Append("'" + noDeleteDomain[i]?.Replace("'", "''") + "'");
                    if (i != noDeleteDomain.Length - 1)
                    {
                        str.Append(",");
                    }
                }
                str.Append(")");
            }

            if (hasKeep)
            {
                str.Append(")");
            }

            return str.ToString();
        }
        /// <summary>
        /// find files folder if not exit, create folder
        /// </summary>
        /// <param name="updateFiles"></param>
        /// <param name="targetFiles"></param>
        private void CheckFolder(List<MBFileRecord> updateFiles, List<Files> targetFiles)
        {
            // Folder records created here are collected separately and appended after the loop, so
            // updateFiles is not changed while it is being enumerated.
            List<MBFileRecord> addFolderFile = new List<MBFileRecord>();
            foreach (var item in updateFiles)
            {
                var tt = item.Mode & 0Xf000;
                // 32768 is 0x8000, the value CreateFiles treats as a file; only such records whose
                // path contains a backslash are walked.
                if (tt == 32768)
                {
                    string folder;
                    if (item.Path.Contains("\\"))
                    {
                        string pathStr = item.Path.Replace(@"\", "/");
                        // Example: a\b\c.txt becomes a/b/c.txt and the walk starts at a/b; it adds
                        // a/b if missing, then moves to a, which has no '/', so the loop ends and
                        // the top segment a is never added.
                        folder = pathStr.Substring(0, pathStr.LastIndexOf("/"));
                        // Inodes for new folders start above the file's own inode: the first
                        // folder considered gets item.inode + 1001, and the counter also advances
                        // for folders Manifest.db already has.
                        var inode = item.inode + 1000;
                        while (folder.Contains("/"))
                        {
                            // A folder already in the update list or already added is skipped, and
                            // the walk moves up one level.
                            if (updateFiles.Find(mb => mb.Path == folder) != null || addFolderFile.Find(mb => mb.Path == folder) != null)
                            {
                                folder = folder.Substring(0, folder.LastIndexOf("/"));
                            }

                            else
                            {
                                inode++;
                                // A folder already present in Manifest.db is not added again, but
                                // its parents are still checked.
                                var file = targetFiles.Find(p => p.relativePath.Equals(folder));
                                if (file == null)
                                {
                                    var newfile = new MBFileRecord();
                                    newfile.Domain = item.Domain;
                                    newfile.FileLength = 0;

                                    newfile.UserId = 501;
                                    newfile.GroupId = 501;

                                    newfile.Path = folder;

                                    newfile.ProtectionClass = 0;

                                    // 16877 masked with 0xF000 is 0x4000, so CreateFiles gives
                                    // this record flags 2.
                                    newfile.Mode = 16877;
                                    newfile.inode = inode;
                                    newfile.flag = 2;
                                    var pr = string.Format("{0}-{1}", newfile.Domain, newfile.Path);
                                    // The key is the lowercase SHA-1 hex of "domain-path", the
                                    // same scheme CreateMBFileRecordObject uses.
                                    newfile.key = CreateManifestFileKey(pr).ToLower();
                                    addFolderFile.Add(newfile);
                                }

                                folder = folder.Substring(0, folder.LastIndexOf("/"));
                            }
                        }
                    }
                }
            }
            updateFiles.AddRange(addFolderFile);
        }

        /// <summary>
        /// get file size and hash
        /// </summary>
        /// <param name="targetBackupPath"></param>
        /// <param name="dbKey"></param>
        /// <returns></returns>
        public (long Size, byte[] HashStr) UpdateManifestDBFile(string targetBackupPath, string dbKey)
        {
            // A missing file gives size 0 and an empty hash; CreateMbFile and UpdateManifestDB do
            // not append an empty hash.
            var fileSize = (long)0;

            var hashStr = new byte[0];
            var targetFile = Path.Combine(targetBackupPath, dbKey);
            if (File.Exists(targetFile))
            {
                FileInfo fileInfo = new FileInfo(targetFile);
                var size = fileInfo.Length;
                fileSize = size;

                try
                {
                    SHA1CryptoServiceProvider sha1Pro = new SHA1CryptoServiceProvider();
                    byte[] targetBytes;
                    // The whole file is read into memory and hashed with SHA-1, which yields 20
                    // bytes; FileShare.ReadWrite lets the file open while other handles hold it.
                    using (FileStream fsTarget = new FileStream(targetFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                    targetBytes = new byte[size];
                    BinaryReader readFile = new BinaryReader(fsTarget);
                    readFile.Read(targetBytes, 0, (int)size);
                    readFile.Close();
                    fsTarget.Close();
                    }

                    hashStr = sha1Pro.ComputeHash(targetBytes);

                }
                catch (Exception ex)
                {
                    throw ex;

                }
            }
            return (fileSize, hashStr);
        }

        /// <summary>
        /// create mb file
        /// </summary>
        /// <param name="targetBackupPath"></param>
        /// <param name="dbKey"></param>
        /// <param name="fileBytes"></param>
        /// <returns></returns>
        public byte[] CreateMbFile(string targetBackupPath, string dbKey, byte[] fileBytes)
        {
            // Size and hash come from the data file dbKey under targetBackupPath; fileBytes is a
            // stored blob that is parsed, patched and serialized again.
            var sizeAndHash = UpdateManifestDBFile(targetBackupPath, dbKey);

            Dictionary<string, object> manifest = PListReadWrite.readPlist(ManifestExtractService.mbdb.FormatPlistToXMLData(fileBytes)) as Dictionary<string, object>;

            if (manifest == null)
            {
                return null;
            }

            var objectsTemp = manifest["$objects"];

            if (objectsTemp != null && objectsTemp is List<object>)
            {
                var isAdd = false;
                var objects = manifest["$objects"] as List<object>;
                // The walk stops at the first 20-byte byte array, or at the first dictionary whose
                // NS.data is 20 bytes (the SHA-1 size). Every dictionary with a Size key met
                // before that stop gets the new size. Example: objects ["$null", {Size}, path,
                // {NS.data of 20 bytes}] gets both Size and NS.data replaced.
                for (var objectNum = 0; objectNum < objects.Count; objectNum++)
                {
                    if (objects[objectNum] is byte[])
                    {
                        if ((objects[objectNum] as byte[]).Length != 20)
                        {
                            continue;
                        }
                        else
                        {
                            objects[objectNum] = sizeAndHash.HashStr;
                            isAdd = true;
                            break;
                        }

                    }

                    if (objects[objectNum] is Dictionary<string, object>)
                    {
                        var manifestObjecttemp = objects[objectNum] as Dictionary<string, object>;
                        if (manifestObjecttemp != null)
                        {
                            if (manifestObjecttemp.ContainsKey("Size"))
                            {
                                manifestObjecttemp["Size"] = sizeAndHash.Size;
                            }
                            if (manifestObjecttemp.ContainsKey("NS.data"))
                            {
                                var manifestObjecttempNsdata = manifestObjecttemp["NS.data"] as byte[];
                                if (manifestObjecttempNsdata != null && manifestObjecttempNsdata.Length == 20)
                                {
                                    manifestObjecttemp["NS.data"] = sizeAndHash.HashStr;
                                    isAdd = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                // When no 20-byte slot was found and the hash is not empty, the hash is appended
                // as a new object.
                if (!isAdd && sizeAndHash.HashStr != null && sizeAndHash.HashStr.Length != 0)
                {
                    objects.Add(sizeAndHash.HashStr);
                }

            }

            // Returns null when serialization fails.
            return WriteBinaryManifestPlist(manifest);
        }

        /// <summary>
        /// Update manifest file
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="DBKey"></param>
        /// <param name="size"></param>
        /// <param name="hashStr"></param>
        public void UpdateManifestDB(string manifestPath, string DBKey, long size, byte[] hashStr)
        {
            var manifestdbPath = Path.Combine(manifestPath, "Manifest.db");

            if (File.Exists(manifestdbPath))
            {
                var manifestdb = new ManifestDb(manifestdbPath);
                try
                {

                // The row is looked up by fileID; when none matches, nothing is written.
                var fileRecord = manifestdb.GetFiles(i => i.fileID.Equals(DBKey)).FirstOrDefault(p => p.fileID.Equals(DBKey));
                if (fileRecord != null)
                {
                    var fileContent = ManifestExtractService.mbdb.FormatPlistToXMLData(fileRecord.file);
                    Dictionary<string, object> manifest = null;
                    // The stored blob is patched with the same walk as CreateMbFile, using the
                    // size and hash given by the caller.
                    var targetObject = PListReadWrite.readPlist(fileContent);
                    if (targetObject != null && targetObject is Dictionary<string, object>)
                    {
                        manifest = targetObject as Dictionary<string, object>;
                        if (manifest == null)
                        {
                            return;
                        }
                        var objectsTemp = manifest["$objects"];
                        if (objectsTemp != null && objectsTemp is List<object>)
                        {
                            var isAdd = false;
                            var objects = manifest["$objects"] as List<object>;
                            for (var j = 0; j < objects.Count; j++)
                            {
                                if (objects[j] is byte[])
                                {
                                    if ((objects[j] as byte[]).Length != 20)
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        objects[j] = hashStr;
                                        isAdd = true;
                                        break;
                                    }

                                }

                                // Objects that are neither byte arrays nor dictionaries, such as
                                // strings, are passed over.
                                var objecttemp = objects[j] as Dictionary<string, object>;
                                if (objecttemp != null)
                                {
                                    if (objecttemp.ContainsKey("Size"))
                                    {
                                        objecttemp["Size"] = size;
                                    }
                                    if (objecttemp.ContainsKey("NS.data"))
                                    {
                                        var objecttempNsdata = objecttemp["NS.data"] as byte[];
                                        if (objecttempNsdata != null && objecttempNsdata.Length == 20)
                                        {
                                            objecttemp["NS.data"] = hashStr;
                                            isAdd = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            if (!isAdd && hashStr != null && hashStr.Length != 0)
                            {
                                objects.Add(hashStr);
                            }

                        }
                    }

                    // The row is updated only when serialization gives bytes; a null or empty
                    // result leaves the stored blob unchanged.
                    var value = WriteBinaryManifestPlist(targetObject);
                    if (value != null && value.Length != 0)
                    {
                        fileRecord.file = value;
                        manifestdb.UpdateFiles(fileRecord);
                    }

                }
                }
                finally
                {
                    manifestdb.Dispose();
                }
                // Runs a full garbage collection after the database is disposed; the early return
                // inside the try skips it.
                ReleaseResources();
            }
        }



        /// <summary>
        /// get manifest file key
        /// </summary>
        /// <param name="fileNameKeyStr"></param>
        /// <returns></returns>
        public string CreateManifestFileKey(string fileNameKeyStr)
        {

            string ManifestKey = "";
            try
            {
                SHA1CryptoServiceProvider sha1CryptoServiceProvider = new SHA1CryptoServiceProvider();
                // The input is UTF-8 encoded and hashed with SHA-1, giving 20 bytes; each byte is
                // written as two lowercase hex digits, 40 characters in all, and the result is
                // uppercased, which the callers in this class lower again. On an exception the
                // empty string is returned.
                byte[] inputBytes = Encoding.UTF8.GetBytes(fileNameKeyStr);
                string result = "";
                byte[] digest = sha1CryptoServiceProvider.ComputeHash(inputBytes);
                for (int i = 0; i < digest.Length; i++)
                {
                    result += digest[i].ToString("x2");
                }
                ManifestKey = result.ToUpper();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Create manifest filename key exception:" + ex.Message);
            }

            return ManifestKey;
        }
        /// <summary>
        /// create notes file content
        /// </summary>
        /// <param name="source"></param>
        /// <param name="isFile"></param>
        /// <returns></returns>
        public byte[] CreateNoteManifestFileBytes(MBFileRecord source, bool isFile = true)
        {
            // The archive's $objects are, by index: 0 "$null", 1 the file properties, 2 the path,
            // 3 the MBFile class entry. CF$UID values are indexes into $objects, so $class 3,
            // RelativePath 2 and $top root 1 depend on this exact order of Add calls.
            var root = new Dictionary<string, object>();
            root.Add("$archiver", "NSKeyedArchiver");

            var objects = new List<object>();


            objects.Add("$null");

            var subElement = new Dictionary<string, object>();
            var subClassA = new Dictionary<string, object>();
            subClassA.Add("CF$UID", 3);
            subElement.Add("$class", subClassA);

            // Birth, LastModified and LastStatusChange come from the record's a, b and c time
            // spans; Flags is 0 in this blob.
            subElement.Add("Birth", source.aTimeSpan);
            subElement.Add("Flags", 0);
            subElement.Add("GroupID", source.GroupId);
            subElement.Add("InodeNumber", source.inode);
            subElement.Add("LastModified", source.bTimeSpan);
            subElement.Add("LastStatusChange", source.cTimeSpan);
            subElement.Add("Mode", source.Mode);
            // isFile true sets ProtectionClass 3 and false sets 0; CreateFiles passes false when
            // the data file is missing.
            if (isFile)
            {
                subElement.Add("ProtectionClass", 3);
            }
            else
            {
                subElement.Add("ProtectionClass", 0);
            }
            var subF = new Dictionary<string, object>();
            subF.Add("CF$UID", 2);
            subElement.Add("RelativePath", subF);

            subElement.Add("Size", source.FileLength);
            subElement.Add("UserID", source.UserId);
            objects.Add(subElement);

            objects.Add(source.Path);
            var subObject = new Dictionary<string, object>();
            var subClassB = new List<object>();
            subClassB.Add("MBFile");
            subClassB.Add("NSObject");
            subObject.Add("$classes", subClassB);
            subObject.Add("$classname", "MBFile");
            objects.Add(subObject);

            root.Add("$objects", objects);

            var top = new Dictionary<string, object>();
            var subA = new Dictionary<string, object>();
            subA.Add("CF$UID", 1);
            top.Add("root", subA);

            root.Add("$top", top);
            root.Add("$version", 100000);

            return WriteBinaryManifestPlist(root);
        }
        /// <summary>
        /// With isCreateHash the indexes are 0 $null, 1 properties, 2 path, 3 the NS.data holder, 4
        /// the NSMutableData class, 5 MBFile; ExtendedAttributes points at 3 and $class at 5.
        /// Without it, entries 3 and 4 are not added and $class points at 3, where MBFile then
        /// sits.
        /// </summary>
        private byte[] CreateMessageManifestFileBytes(MBFileRecord source, byte[] targethashStr, bool isCreateHash = true, bool isFile = true)
        {

            var root = new Dictionary<string, object>();
            root.Add("$archiver", "NSKeyedArchiver");

            var objects = new List<object>();

            objects.Add("$null");

            var subElement = new Dictionary<string, object>();
            var subClassA = new Dictionary<string, object>();
            if (isCreateHash)
            {
                subClassA.Add("CF$UID", 5);
            }
            else
            {
                subClassA.Add("CF$UID", 3);
            }
            subElement.Add("$class", subClassA);

            subElement.Add("Birth", source.aTimeSpan);

            if (isCreateHash)
            {
                var subCUIDD = new Dictionary<string, object>();
                subCUIDD.Add("CF$UID", 3);
                subElement.Add("ExtendedAttributes", subCUIDD);
            }

            subElement.Add("GroupID", source.GroupId);
            subElement.Add("InodeNumber", source.inode);
            subElement.Add("LastModified", source.bTimeSpan);
            subElement.Add("LastStatusChange", source.cTimeSpan);
            subElement.Add("Mode", source.Mode);
            if (isFile)
            {
                subElement.Add("ProtectionClass", 3);
            }
            else
            {
                subElement.Add("ProtectionClass", 0);
            }
            var subF = new Dictionary<string, object>();
            subF.Add("CF$UID", 2);
            subElement.Add("RelativePath", subF);

            subElement.Add("Size", source.FileLength);
            subElement.Add("UserID", source.UserId);
            objects.Add(subElement);

            objects.Add(source.Path);
            if (isCreateHash)
            {
                var subElement3 = new Dictionary<string, object>();
                var subClassC = new Dictionary<string, object>();
                subClassC.Add("CF$UID", 4);
                subElement3.Add("$class", subClassC);
                // NS.data carries the hash bytes as passed; CreateFiles passes the SHA-1 from
                // UpdateManifestDBFile.
                subElement3.Add("NS.data", targethashStr);
                var subElement4 = new Dictionary<string, object>();
                var subClassD = new List<object>();
                subClassD.Add("NSMutableData");
                subClassD.Add("NSData");
                subClassD.Add("NSObject");
                subElement4.Add("$classes", subClassD);
                subElement4.Add("$classname", "NSMutableData");
                objects.Add(subElement3);
                objects.Add(subElement4);
            }
            var subObject = new Dictionary<string, object>();
            var subClassB = new List<object>();
            subClassB.Add("MBFile");
            subClassB.Add("NSObject");
            subObject.Add("$classes", subClassB);
            subObject.Add("$classname", "MBFile");
            objects.Add(subObject);

            root.Add("$objects", objects);

            var top = new Dictionary<string, object>();
            var subA = new Dictionary<string, object>();
            subA.Add("CF$UID", 1);
            top.Add("root", subA);

            root.Add("$top", top);
            root.Add("$version", 100000);

            return WriteBinaryManifestPlist(root);
        }
        /// <summary>
        /// With isFile true the index layout matches the hashed message blob, but the holder at 3
        /// is referenced as Digest and ProtectionClass is 4; CreateFiles calls it with isFile true.
        /// </summary>
        private byte[] CreateVoiceMailManifestFileBytes(MBFileRecord source, byte[] targethashStr, bool isFile = true)
        {

            var root = new Dictionary<string, object>();
            root.Add("$archiver", "NSKeyedArchiver");

            var objects = new List<object>();

            objects.Add("$null");

            var subElement = new Dictionary<string, object>();
            var subClassA = new Dictionary<string, object>();
            subClassA.Add("CF$UID", 5);
            subElement.Add("$class", subClassA);

            subElement.Add("Birth", source.aTimeSpan);

            if (isFile)
            {
                var subCUID = new Dictionary<string, object>();
                subCUID.Add("CF$UID", 3);
                subElement.Add("Digest", subCUID);
            }

            subElement.Add("GroupID", source.GroupId);
            subElement.Add("InodeNumber", source.inode);
            subElement.Add("LastModified", source.bTimeSpan);
            subElement.Add("LastStatusChange", source.cTimeSpan);
            subElement.Add("Mode", source.Mode);
            if (isFile)
            {
                subElement.Add("ProtectionClass", 4);
            }
            else
            {
                subElement.Add("ProtectionClass", 0);
            }
            var subF = new Dictionary<string, object>();
            subF.Add("CF$UID", 2);
            subElement.Add("RelativePath", subF);

            subElement.Add("Size", source.FileLength);
            subElement.Add("UserID", source.UserId);
            objects.Add(subElement);

            objects.Add(source.Path);
            if (isFile)
            {
                var subElement3 = new Dictionary<string, object>();
                var subClassC = new Dictionary<string, object>();
                subClassC.Add("CF$UID", 4);
                subElement3.Add("$class", subClassC);
                subElement3.Add("NS.data", targethashStr);
                var subElement4 = new Dictionary<string, object>();
                var subClassD = new List<object>();
                subClassD.Add("NSMutableData");
                subClassD.Add("NSData");
                subClassD.Add("NSObject");
                subElement4.Add("$classes", subClassD);
                subElement4.Add("$classname", "NSMutableData");
                objects.Add(subElement3);
                objects.Add(subElement4);
            }



            var subObject = new Dictionary<string, object>();
            var subClassB = new List<object>();
            subClassB.Add("MBFile");
            subClassB.Add("NSObject");
            subObject.Add("$classes", subClassB);
            subObject.Add("$classname", "MBFile");
            objects.Add(subObject);

            root.Add("$objects", objects);

            var top = new Dictionary<string, object>();
            var subA = new Dictionary<string, object>();
            subA.Add("CF$UID", 1);
            top.Add("root", subA);

            root.Add("$top", top);
            root.Add("$version", 100000);

            return WriteBinaryManifestPlist(root);
        }
        /// <summary>
        /// Same four-object layout as the note blob, but the three time stamps are the current time
        /// from TimeStampConverter at build time and ProtectionClass is source.flag cast to int.
        /// </summary>
        private byte[] CreateWhatsAppManifestFileBytes(MBFileRecord source, bool isCreateHash = true)
        {

            var root = new Dictionary<string, object>();
            root.Add("$archiver", "NSKeyedArchiver");

            var objects = new List<object>();


            objects.Add("$null");

            var subElement = new Dictionary<string, object>();
            var subClassA = new Dictionary<string, object>();
            subClassA.Add("CF$UID", 3);
            subElement.Add("$class", subClassA);

            subElement.Add("Birth", (int)TimeStampConverter.ConvertCurrentToLowTime());


            subElement.Add("Flags", 0);
            subElement.Add("GroupID", source.GroupId);
            subElement.Add("InodeNumber", source.inode);
            subElement.Add("LastModified", (int)TimeStampConverter.ConvertCurrentToLowTime());
            subElement.Add("LastStatusChange", (int)TimeStampConverter.ConvertCurrentToLowTime());
            subElement.Add("Mode", source.Mode);
            subElement.Add("ProtectionClass", (int)source.flag);
            var subF = new Dictionary<string, object>();
            subF.Add("CF$UID", 2);
            subElement.Add("RelativePath", subF);

            subElement.Add("Size", source.FileLength);
            subElement.Add("UserID", source.UserId);
            objects.Add(subElement);

            objects.Add(source.Path);

            var subObject = new Dictionary<string, object>();
            var subClassB = new List<object>();
            subClassB.Add("MBFile");
            subClassB.Add("NSObject");
            subObject.Add("$classes", subClassB);
            subObject.Add("$classname", "MBFile");
            objects.Add(subObject);

            root.Add("$objects", objects);

            var top = new Dictionary<string, object>();
            var subA = new Dictionary<string, object>();
            subA.Add("CF$UID", 1);
            top.Add("root", subA);

            root.Add("$top", top);
            root.Add("$version", 100000);

            return WriteBinaryManifestPlist(root);
        }

        /// <summary>
        /// Converts a dictionary tree to XML text with PListReadWrite, then through
        /// FormatPlistFromXMLData into the stored form; any exception is logged and null is
        /// returned, which UpdateManifestDB treats as nothing to write.
        /// </summary>
        public byte[] WriteBinaryManifestPlist(object manifest)
        {
            byte[] output = null;
            try
            {

                string plistXml = PListReadWrite.writeXml(manifest);
                var data = Encoding.UTF8.GetBytes(plistXml);
                if (data != null && data.Length != 0)
                {

                    output = FormatPlistFromXMLData(data);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("StackTrace:" + ex.StackTrace + "---Message:" + ex.Message);
            }
            return output;
        }

        /// <summary>
        /// Format Plist from XMLData
        /// </summary>
        /// <param name="databyte"></param>
        /// <returns></returns>
        public byte[] FormatPlistFromXMLData(byte[] databyte)
        {
            byte[] data = null;
            // databyte must not be null, since its Length is read here. Every object created is
            // released before return, innermost first, and a zero handle at any step returns null.
            IntPtr cFdatain = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, databyte, (uint)databyte.Length);

            if (cFdatain != IntPtr.Zero)
            {
                char[] frmt = new char[1000];
                IntPtr jikInfo = AppleMobileDeviceAPI.CFPropertyListCreateFromXMLData(IntPtr.Zero, cFdatain, 0, frmt);
                if (jikInfo != IntPtr.Zero)
                {
                    char[] frmts = new char[1000];
                    // The format value 200 and the 1000-character buffers are passed as given; the
                    // result is copied byte by byte out of the returned data object before it is
                    // released.
                    IntPtr outqq = AppleMobileDeviceAPI.CFPropertyListCreateData(IntPtr.Zero, jikInfo, 200, 0, frmts);

                    if (outqq != IntPtr.Zero)
                    {
                        int length = AppleMobileDeviceAPI.CFDataGetLength(outqq);

                        if (length > 0)
                        {
                            IntPtr plistdata = AppleMobileDeviceAPI.CFDataGetBytePtr(outqq);
                            data = new byte[length];
                            // If the byte pointer is zero, the array stays zero-filled at the
                            // reported length.
                            if (plistdata != IntPtr.Zero)
                            {
                                for (int i = 0; i < length; i++)
                                {
                                    byte ss = System.Runtime.InteropServices.Marshal.ReadByte(plistdata, i);
                                    data[i] = ss;
                                }
                            }

                        }
                        AppleMobileDeviceAPI.CFRelease(outqq);
                    }
                    AppleMobileDeviceAPI.CFRelease(jikInfo);
                }
                AppleMobileDeviceAPI.CFRelease(cFdatain);
            }
            return data;
        }

        /// <summary>
        /// Format Plist to XMLData
        /// </summary>
        /// <param name="databyte"></param>
        /// <returns></returns>
        public byte[] FormatPlistToXMLData(byte[] databyte)
        {
            byte[] data = null;

            // Null or empty input returns null without any native call.
            if (databyte == null || databyte.Length == 0)
            {
                return data;
            }

            IntPtr cFdatain = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, databyte, (uint)databyte.Length);
            if (cFdatain != IntPtr.Zero)
            {
                char[] frmt = new char[1000];
                // A failed parse (zero) is neither passed on nor released.
                IntPtr jikInfo = AppleMobileDeviceAPI.CFPropertyListCreateWithData(IntPtr.Zero, cFdatain, 0, IntPtr.Zero, frmt);
                // The parsed list is rendered as XML data; the copy below mirrors
                // FormatPlistFromXMLData, except that a zero length gives an empty array rather
                // than null.
                IntPtr outqq = jikInfo != IntPtr.Zero ? AppleMobileDeviceAPI.CFPropertyListCreateXMLData(IntPtr.Zero, jikInfo) : IntPtr.Zero;

                if (outqq != IntPtr.Zero)
                {
                    int length = AppleMobileDeviceAPI.CFDataGetLength(outqq);
                    IntPtr plistdata = AppleMobileDeviceAPI.CFDataGetBytePtr(outqq);
                    data = new byte[length];
                    if (plistdata != IntPtr.Zero)
                    {
                        for (int i = 0; i < length; i++)
                        {
                            byte ss = System.Runtime.InteropServices.Marshal.ReadByte(plistdata, i);
                            data[i] = ss;
                        }
                    }
                    AppleMobileDeviceAPI.CFRelease(outqq);
                }
                if (jikInfo != IntPtr.Zero)
                {
                    AppleMobileDeviceAPI.CFRelease(jikInfo);
                }
                AppleMobileDeviceAPI.CFRelease(cFdatain);
            }
            return data;
        }

        public void DeleteManifestDB(string manifestPath, List<MBFileRecord> deleteMBList)
        {
            var manifestdbPath = Path.Combine(manifestPath, "Manifest.db");
            if (File.Exists(manifestdbPath))
            {
                var manifestdb = new ManifestDb(manifestdbPath);
                try
                {
                // Each row is deleted by key before its data file; a row deletion that throws ends
                // the loop, while a failed file deletion is logged and the loop goes on.
                foreach (var item in deleteMBList)
                {
                    manifestdb.DeleteFileByID(item.key);
                    try
                    {
                        // Data files are looked for in the two-character subfolder named by the
                        // key, as in CreateFiles.
                        var targetSubFolder = Path.Combine(manifestPath, item.key.Substring(0, 2));
                        var targetFile = Path.Combine(targetSubFolder, item.key);
                        if (File.Exists(targetFile))
                        {
                            File.Delete(targetFile);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("StackTrace:" + ex.StackTrace + "---Message:" + ex.Message);
                    }

                }
                }
                finally
                {
                    manifestdb.Dispose();
                }
            }
        }

        public void CleanData()
        {
            // Takes _readLock, so it waits for a read in progress; each cached list is cleared
            // before the dictionary itself.
            lock (_readLock)
            {
            foreach (var item in ManifestCacheDictionary)
            {
                item.Value?.Clear();
            }
            ManifestCacheDictionary.Clear();
            }
        }

        private void ReleaseResources()
        {
            // Forces a full garbage collection; UpdateManifestDB calls it after disposing the
            // database.
            GC.Collect();
        }

        private Version GetVersion(string backup)
        {
            try
            {
                // Reads Product Version from Info.plist in the backup folder. Example: "12.4.1"
                // gives Major 12. Any failure, including a missing file or key, is logged and
                // replaced by a generic exception, so callers get a Version or an exception, never
                // null.
                return new Version(((Claunia.PropertyList.NSDictionary)Claunia.PropertyList.PropertyListParser.Parse(new FileInfo(Path.Combine(backup, "Info.plist")))).ObjectForKey("Product Version").ToString());
            }
            catch (Exception ex)
            {
                Trace.TraceError("GetVersion Fail!");

            }

            throw new Exception("Version that does not exist!");
        }

        /// <summary>
        /// New a MBFileRecord that does not exist in the ios device.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public MBFileRecord CreateMBFileRecordObject(MBFileRecord source, string path)
        {
            // Copies every field from source except the path fields and the key, which are rebuilt
            // from the new path and source's domain. PathByte1 keeps only the low byte of the
            // UTF-8 length; example: a 300-byte path stores 44.
            MBFileRecord newMbFileRecord = new MBFileRecord();
            newMbFileRecord.Domain = source.Domain;
            newMbFileRecord.DomainBytes = source.DomainBytes;
            newMbFileRecord.DomainByte1 = source.DomainByte1;

            newMbFileRecord.Path = path;
            newMbFileRecord.PathBytes = Encoding.UTF8.GetBytes(path);
            newMbFileRecord.PathByte1 = (byte)newMbFileRecord.PathBytes.Length;

            var pr = $"{newMbFileRecord.Domain}-{newMbFileRecord.Path}";
            // The key is the lowercase SHA-1 hex of "domain-path", matching CheckFolder.
            newMbFileRecord.key = CreateManifestFileKey(pr).ToLower();

            newMbFileRecord.AlwaysByte0 = source.AlwaysByte0;
            newMbFileRecord.AlwaysByte1 = source.AlwaysByte1;
            newMbFileRecord.AlwaysBytes = source.AlwaysBytes;
            newMbFileRecord.LinkByte0 = source.LinkByte0;
            newMbFileRecord.LinkByte1 = source.LinkByte1;
            newMbFileRecord.propertybyte = source.propertybyte;
            newMbFileRecord.Properties = source.Properties;
            newMbFileRecord.PropertyCount = source.PropertyCount;

            newMbFileRecord.aTimeSpan = source.aTimeSpan;
            newMbFileRecord.aTime = source.aTime;

            newMbFileRecord.bTimeSpan = source.bTimeSpan;
            newMbFileRecord.bTime = source.bTime;

            newMbFileRecord.cTimeSpan = source.cTimeSpan;
            newMbFileRecord.cTime = source.cTime;

            newMbFileRecord.UserId = source.UserId;
            newMbFileRecord.GroupId = source.GroupId;

            newMbFileRecord.Mode = source.Mode;
            newMbFileRecord.flag = source.flag;

            newMbFileRecord.FileLength = source.FileLength;
            newMbFileRecord.inode = source.inode;

            newMbFileRecord.data = source.data;
            newMbFileRecord.DataHash = source.DataHash;
            return newMbFileRecord;
        }

        public MBFileRecord CreateMBFileRecordObject(string path, string domain)
        {
            MBFileRecord newMbFileRecord = new MBFileRecord();
            // Builds a record from scratch for a domain and path, with a fresh key and current
            // time stamps; DomainByte1 and PathByte1 hold the low byte of each UTF-8 length.
            newMbFileRecord.Domain = domain;
            newMbFileRecord.DomainBytes = Encoding.UTF8.GetBytes(newMbFileRecord.Domain);
            newMbFileRecord.DomainByte1 = (byte)newMbFileRecord.DomainBytes.Length;

            newMbFileRecord.Path = path;
            newMbFileRecord.PathBytes = Encoding.UTF8.GetBytes(path);
            newMbFileRecord.PathByte1 = (byte)newMbFileRecord.PathBytes.Length;

            var pr = $"{newMbFileRecord.Domain}-{newMbFileRecord.Path}";
            newMbFileRecord.key = Instence.CreateManifestFileKey(pr).ToLower();


            newMbFileRecord.AlwaysByte0 = 255;
            newMbFileRecord.AlwaysByte1 = 255;
            newMbFileRecord.LinkByte0 = 255;
            newMbFileRecord.LinkByte1 = 255;
            byte[] sufbyte = new byte[1];
            sufbyte[0] = 0;
            newMbFileRecord.propertybyte = sufbyte;
            newMbFileRecord.Properties = new Property[0];

            // Each time stamp calls ConvertCurrentToLowTime separately, so the three can differ if
            // the clock moves between calls; each DateTime field is converted back from its own
            // span.
            newMbFileRecord.aTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            newMbFileRecord.aTime = TimeStampConverter.ConvertLowToTime(newMbFileRecord.aTimeSpan);

            newMbFileRecord.bTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            newMbFileRecord.bTime = TimeStampConverter.ConvertLowToTime(newMbFileRecord.bTimeSpan);

            newMbFileRecord.cTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            newMbFileRecord.cTime = TimeStampConverter.ConvertLowToTime(newMbFileRecord.cTimeSpan);

            newMbFileRecord.UserId = 501;
            newMbFileRecord.GroupId = 501;

            return newMbFileRecord;
        }

    }
}
