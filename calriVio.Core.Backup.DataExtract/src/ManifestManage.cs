/*
 * Reads a backup's file index (Manifest.db, or Manifest.mbdb when no .db file is present) with the
 * reader chosen by the major version in Info.plist, and caches one model list per MD5 of the index
 * file so a later query on the unchanged index skips parsing. Parsing queues one thread-pool
 * worker per domain group while the caller waits on an AutoResetEvent that the last worker sets
 * through a shared counter. The editing methods open Manifest.db through ManifestDb to insert rows
 * with generated keyed-archive blobs and missing folder rows, rewrite a stored hash and size, or
 * delete rows and their stored files. Keys are the lowercase SHA-1 hex of "domain-path".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Collections;
using System.Security.Cryptography;
using System.Data;
using System.Linq.Expressions;
using System.Runtime.InteropServices;

using calriVio.DB.Manifest;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.Backup.DataExtract;

using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.CorrectString;
using calriVio.Utilities.TimeStamp;
using System.Diagnostics;
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;

namespace calriVio.Core.Backup.DataExtract
{
    /// <summary>
    /// One shared instance, reached through Instence, holds the read cache, the counter and event
    /// that join ReadManifestDataList to its workers, and the version the workers use for path
    /// layout; the editing helpers keep no state of their own and open the database on each call.
    /// </summary>
    public class ManifestManage
    {
        /// <summary>
        /// Set by ReadManifestDataList before any worker is queued and read by GetBackUpFileInfo on
        /// worker threads; it stays null until the first read that actually parses, so
        /// GetBackUpFileInfo depends on that order.
        /// </summary>
        private Version iosVersion = null;

        // Read read count
        private int _readCount;
        /// <summary>
        /// Number of domain groups queued by the current parse; the worker whose increment brings
        /// _readCount up to this value wakes the waiting reader.
        /// </summary>
        private int _totalCount = 0;

        /// <summary>
        /// Serializes workers appending their lists into the cache, because a plain Dictionary and
        /// List are not built for concurrent writers.
        /// </summary>
        private readonly object _lockAddMbFile = new object();

        /// <summary>
        /// Replaced with a fresh unsignaled event on every read that enters the lock; the reader
        /// waits on it and the workers set it.
        /// </summary>
        private AutoResetEvent _readEvent = null;

        /// <summary>
        /// Set by a worker whose group failed, so the reader does not keep that read as the cache.
        /// </summary>
        private bool _readFailed;

        /// <summary>
        /// Private so that the only instance is the one handed out by Instence.
        /// </summary>
        private ManifestManage()
        {
        }

        private static ManifestManage _instence;

        public static ManifestManage Instence
        {
            get
            {
                // Creates the instance on first access and returns that same object on every later
                // access.
                return _instence ?? (_instence = new ManifestManage());
            }
        }

        /// <summary>
        /// Checked once, inside the read lock and before any parsing; a cancelled token makes the
        /// read return an empty list and leaves the cache untouched. Workers already queued are not
        /// affected by it.
        /// </summary>
        public CancellationTokenSource CancellationToken { get; set; }

        /// <summary>
        /// Keyed by the MD5 of the index file, not by domain, so an edited index produces a new key
        /// and is parsed again while the old entry stays until CleanData; each value collects the
        /// models of every domain, in the order the workers finish.
        /// </summary>
        public Dictionary<string ,List<ManifestDataModel>> ManifestCacheDictionary { get; } = new Dictionary<string, List<ManifestDataModel>>();
        /// <summary>
        /// Static lock serializing the MD5 computation, the cache check and the whole
        /// parse-and-wait phase across all callers and all backups.
        /// </summary>
        private static readonly object _readLock = new object();

        /// <summary>
        /// A cache dictionary is maintained to determine whether to create a cache
        /// A read event is created. After the data is read, use event.WaitOne() and event.set() to listen
        /// Read all of the data, then created a subthread to create manifestmodel collection data and add it to the cache dictionary</summary>
        /// <param name = "backupPath"> </param>
        /// <param name = "expression"> </param>
        /// <returns> </returns>
        public List<ManifestDataModel> ReadManifestDataList(string backupPath, Expression<Func<MBFileRecord, bool>> expression = null)
        {
            // Both helpers throw before the lock is taken: GetVersion when Info.plist is missing
            // or has no usable "Product Version", GetManifestPath when the backup folder does not
            // exist.
            Version version = GetVersion(backupPath);
            string manifestPath = GetManifestPath(backupPath);
            List<ManifestDataModel> manifests = new List<ManifestDataModel>();
            string manifestdata = manifestPath;
            string manifestDataMd5 = "";
            lock (_readLock)
            {
                // The index file is hashed on every call, so even a cache hit reads the whole file
                // once; the hash decides whether the parse below runs at all.
                manifestDataMd5 = FileTool.GetFileMD5(manifestdata);

                if (CancellationToken != null)
                {
                    if (CancellationToken.Token.IsCancellationRequested)
                    {
                        return new List<ManifestDataModel>();
                    }
                }
                // Reset before any worker is queued so that the comparison with _totalCount counts
                // only this read's workers.
                _readCount = 0;
                _readFailed = false;

                _readEvent = new AutoResetEvent(false);
                //如果 md5值不一样或者不存在则重新构建manifesDataModel对象
                if (string.IsNullOrEmpty(manifestDataMd5) || !ManifestCacheDictionary.ContainsKey(manifestDataMd5))
                {
                    // Kept in a field because the workers, on other threads, read it through
                    // GetBackUpFileInfo to choose the stored file layout.
                    iosVersion = version;

                    List<MBFileRecord> list = null;
                    // Major versions below 10 use the mbdb reader and the rest the SQLite reader;
                    // for example "9.3.5" gives Major 9 and ReadMBDB. The path handed over is
                    // whichever file GetManifestPath picked, so the version and the file on disk
                    // have to agree.
                    if (version.Major < 10)
                    {
                        list = ManifestExtractService.mbdb.ReadMBDB(manifestPath, null);
                    }
                    else
                    {
                        list = ManifestExtractService.mbdb.ReadMBSqliteDB(manifestPath, null);
                    }
                    // A null or empty record list queues nothing and skips the wait, so no cache
                    // entry is made and the call returns an empty list.
                    if (list != null && list.Any())
                    {
                        // One work item per domain: for example 3000 records spread over 40
                        // domains queue 40 items and set _totalCount to 40.
                        var group = list.GroupBy(p => p.Domain);
                        if (group != null)
                        {
                            this._totalCount = group.Count();
                        }
                        object o = new object();
                        foreach (var item in group)
                        {
                            (IGrouping<string, MBFileRecord>, Dictionary<string, List<ManifestDataModel>>, object, string, string) state =
                                (item, this.ManifestCacheDictionary, o, Path.GetDirectoryName(manifestPath), manifestDataMd5);

                            // The tuple carries the group, the cache, the folder holding the index
                            // file and the MD5 key; CreateManifestDataModel unpacks it in exactly
                            // this order, so both sides must change together.
                            System.Threading.ThreadPool.QueueUserWorkItem(this.CreateManifestDataModel, state);
                        }

                        // The wait happens while _readLock is held, so no other read can reset
                        // _readCount or replace _readEvent while this read's workers are still
                        // running; it has no timeout.
                        if (this._totalCount > 0)
                        {
                            Trace.TraceInformation("Waitint to read manifest.");
                            this._readEvent.WaitOne();
                            Trace.TraceInformation("Read manifest finished.");
                        }
                    }
                }

                // Reached on both a fresh parse and a cache hit, still inside the lock; the cached
                // list for this MD5 is the only source of results.
                List<ManifestDataModel> cached;
                if (string.IsNullOrEmpty(manifestDataMd5) || !ManifestCacheDictionary.TryGetValue(manifestDataMd5, out cached))
                {
                    return manifests;
                }

                // After a failed group the groups read are still returned, but they are not kept
                // as the cache, so the next call parses the index again.
                if (_readFailed)
                {
                    ManifestCacheDictionary.Remove(manifestDataMd5);
                }

                if (expression == null)
                {
                    // Copies the models into a new list so that callers can add to or remove from
                    // the result without changing the cache; the model objects themselves are
                    // shared with the cache.
                    cached.ForEach(p =>
                    {
                        manifests.Add(p);
                    });
                }
                else
                {
                    // The expression is compiled on every call and tested against each cached
                    // model's MbFileRecord; FindAll returns a new list, so the cache is again left
                    // unchanged.
                    var func = expression.Compile();
                    manifests = cached.FindAll(p => func(p.MbFileRecord));
                }
            }

            return manifests;
        }

        /// <summary>
        /// This is just for restore
        /// </summary>
        /// <param name="backupPath"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public MBFileRecord GetSignleFileRecord(string backupPath, string key)
        {
            // Runs the full cached read and filters by key with an ordinal, case-sensitive
            // comparison, so the key has to be in the same lowercase hex form the index stores;
            // the result is the first match's record, or null when nothing matches.
            var recordList = ReadManifestDataList(backupPath, i => i.key == key);
            if (recordList == null)
            {
                return null;
            }
            return recordList.FirstOrDefault()?.MbFileRecord;
        }

        public string UpdateMBDBContentFileInfo(string filePath, MBFileRecord item)
        {
            // Hands the work straight to the shared mbdb service; nothing here touches the cache,
            // so cached models for the same backup do not see the change.
            return ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(filePath, item);
        }

        public List<MBFileRecord> GetMBFileRecords(string backupPath, Expression<Func<MBFileRecord, bool>> expression = null)
        {
            var model = ReadManifestDataList(backupPath, expression);
            if (model == null)
            {
                return null;
            }

            // Projects each model back to its underlying record, dropping the disk path, name,
            // size and time that the read added.
            return model.Select(p => p.MbFileRecord).ToList();
        }

        public MBFileRecord ReadManifestData(string backupPath, Version version, string fileKey)
        {
            // Same lookup as GetSignleFileRecord: the first cached record whose key matches, or
            // null; the backup's version is read from Info.plist inside ReadManifestDataList.
            return ReadManifestDataList(backupPath, p => p.key == fileKey).Select(p => p.MbFileRecord).FirstOrDefault();
        }

        private string GetManifestPath(string backupPath)
        {
            // Prefers Manifest.db; when it is absent the .mbdb path is returned without an
            // existence check, so a folder holding neither file fails later, when the file is
            // hashed or read.
            if (Directory.Exists(backupPath))
            {
                string manifestPath = Path.Combine(backupPath, "Manifest.db");

                if (!File.Exists(manifestPath))
                {
                    manifestPath = Path.Combine(backupPath, "Manifest.mbdb");
                }

                return manifestPath;
            }
            else
            {
                // A missing backup folder is reported with a NullReferenceException carrying the
                // folder path, which callers see from every read method.
                throw new NullReferenceException("not exist " + backupPath);
            }
        }

        private void CreateManifestDataModel(object state)
        {
            // Runs on a thread-pool thread, one call per domain group, with state packed by
            // ReadManifestDataList.
            var (item, cacheDic, o, bkPath, domainKey) = ((IGrouping<string, MBFileRecord>, Dictionary<string, List<ManifestDataModel>>, object, string, string))state;
            try
            {
                //每一个组整成一个列表缓存到字典
                List<ManifestDataModel> manifestDataList = new List<ManifestDataModel>();
                // Builds the whole group's list locally first, so the shared lock is held only for
                // the single add or append below.
                foreach (var mb in item)
                {
                    ManifestDataModel manifestData = new ManifestDataModel(mb);
                    manifestData.BackupPath = bkPath;
                    manifestData.Data = mb.data;

                    // Looks at the stored content on disk to fill the path, name, size, time and
                    // presence flags of the model.
                    GetBackUpFileInfo(bkPath, mb.key, mb.Path, manifestData);
                    manifestDataList.Add(manifestData);
                }

                // The first group to finish adds its list under the MD5 key and every later group
                // appends to that same list, which is how all domains end up in one cached list.
                lock (_lockAddMbFile)
                {
                    if (!string.IsNullOrEmpty(domainKey))
                    {
                        if (cacheDic.ContainsKey(domainKey))
                        {
                            cacheDic[domainKey].AddRange(manifestDataList);
                        }
                        else
                        {
                            cacheDic.Add(domainKey, manifestDataList);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failing group marks the read as failed and none of its models reach the
                // cache; the counter below is still incremented for it.
                _readFailed = true;
                Trace.TraceError($"manifest manager: create model failed, domain: {item.Key}, message: {ex.Message}");
            }

            // Counted after success and after failure alike so the total can be reached; for
            // example with 40 groups the worker whose increment makes the count 40 sets the event,
            // and the AutoResetEvent releases the one waiting reader and resets itself.
            if (Interlocked.Increment(ref _readCount) == this._totalCount)
            {
                _readEvent?.Set();
            }
        }

        /// <summary>
        /// Works out where a record's content is stored under the backup folder and fills the
        /// model's name, size and times from that file, or from the folder when the file is
        /// missing.
        /// </summary>
        void GetBackUpFileInfo(string BackUpFolder, string key, string path, ManifestDataModel ManifestDataItem)
        {
            if (string.IsNullOrEmpty(BackUpFolder))
            {
                return;
            }

            string FilePate = "";
            // From major version 10 on, content sits in a subfolder named after the key's first
            // two characters, e.g. key "3d0d7e5f…" maps to BackUpFolder\3d\3d0d7e5f…; older
            // backups keep it directly in the folder. A key shorter than two characters makes
            // Substring throw, which ends up in the worker's catch.
            if (iosVersion.Major >= 10)
            {
                FilePate = Path.Combine(Path.Combine(BackUpFolder, key.Substring(0, 2)), key);
            }
            else
            {
                FilePate = Path.Combine(BackUpFolder, key);
            }

            // Set even when no file is there, so callers always know where the content would be.
            ManifestDataItem.FileBackUpPath = FilePate;
            if (File.Exists(FilePate))
            {
                // The displayed name is the last segment of the domain-relative path, e.g.
                // "Library/SMS/sms.db" gives "sms.db"; Split always returns at least one element,
                // so the last one is always present.
                string[] ags = path.Split('/');
                if (ags.Length > 0)
                {
                    string fileName = ags[ags.Length - 1];
                    // Only names that contain a character from the non-folder list in
                    // CheckSpecialChar go through CorrectStringTool; all other names are kept as
                    // they are.
                    if (CheckSpecialChar(fileName, false))
                    {
                        fileName = CorrectStringTool.GetCurrentCharsName(fileName, false);
                    }

                    ManifestDataItem.FileName = fileName;
                }

                try
                {
                    FileInfo fileInfo = new FileInfo(FilePate);
                    ManifestDataItem.FileSize = fileInfo.Length;
                    // The time comes from the stored file's creation time on this machine, written
                    // as a 24-hour text stamp.
                    ManifestDataItem.EditTime = fileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                }
                catch (System.Exception ex)
                {
                    // A failure reading size or time is only logged; the model is still marked as
                    // a present file below.
                    System.Diagnostics.Trace.TraceError("Manifest file size and tiem exception:" + ex.Message);
                }

                ManifestDataItem.IsFile = true;
                ManifestDataItem.IsFileExist = true;
            }
            else
            {
                // No stored content: the time falls back to the backup folder's creation time,
                // FileName and FileSize keep their defaults, and IsFile is not set.
                FileInfo fileInfo = new FileInfo(BackUpFolder);
                ManifestDataItem.EditTime = fileInfo.CreationTime.ToString("yyyy-MM-dd HH:mm:ss");
                ManifestDataItem.IsFileExist = false;
            }
        }

        //检查字符串是否存在指定字符//检查文件件时增加对.的判断
        bool CheckSpecialChar(string ValidateString, bool Folder)
        {
            // Characters that are not allowed in Windows file names.
            String[] specialStr = new String[] { "\\", "/", ":", "*", "?", "\"", "<", ">", "|" };
            // The folder list adds "." to the same characters.
            String[] specialStrFolder = new String[] { "\\", "/", ":", "*", "?", "\"", "<", ">", "|", "." };
            bool found = false;
            // Returns true at the first listed character found in the string, e.g. "a:b.txt" is
            // true in both modes and "a.b" is true only in folder mode; a null string makes
            // Contains throw.
            if (Folder)
            {
                foreach (String sc in specialStrFolder)
                {
                    if (ValidateString.Contains(sc))
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
            else
            {
                foreach (String sc in specialStr)
                {
                    if (ValidateString.Contains(sc))
                    {
                        found = true;
                        break;
                    }
                }
                return found;
            }
        }

        #region 更新manifest.db

        /// <summary>
        /// 更新manifest.db数据库，插入一条数据
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="mBFiles"></param>
        public void InsertManifestDB(string manifestPath, Files mBFiles)
        {
            // manifestPath is the backup folder; a folder without Manifest.db makes the call do
            // nothing.
            string manifestPathTemp = Path.Combine(manifestPath, "Manifest.db");
            if (File.Exists(manifestPathTemp))
            {
                using (ManifestDb manifestDb = new ManifestDb(manifestPathTemp))
                {
                    manifestDb.InsertFilesTable(mBFiles);
                }
            }
        }


        public void InsertManifestDB(string manifestPath, List<MBFileRecord> updateFile)
        {
            string manifestPathTemp = Path.Combine(manifestPath, "Manifest.db");
            if (File.Exists(manifestPathTemp))
            {
                using (ManifestDb manifestDb = new ManifestDb(manifestPathTemp))
                {
                // Every existing row is loaded once so that keys already present and folders
                // already recorded can be checked in memory.
                List<Files> targetFiles = manifestDb.GetFiles(null);
                // Appends records for missing parent folders to updateFile itself, so the loop
                // below inserts them together with the files.
                CheckFolder(updateFile, targetFiles);

                List<Files> updateFilesAll = new List<Files>();
                foreach (var item in updateFile)
                {
                    //targetFiles中是否存在
                    bool isExits = false;
                    // Only records whose key is not yet a fileID in the database get a new row;
                    // keys that are already present are skipped, not updated.
                    if (targetFiles.Find(p => p.fileID.Equals(item.key)) == null)
                    {
                        isExits = true;
                    }

                    if (isExits)
                    {
                        try
                        {
                            int flags = 0;

                            // The type bits of the mode decide the flags: a directory (0x4000)
                            // gives 2, a regular file (0x8000) gives 1, anything else keeps
                            // flagType. For example 0x81A4 & 0xF000 = 0x8000 gives 1, and the
                            // folder mode 16877 (0x41ED) gives 2.
                            int model = item.Mode & 0xF000;
                            if (model == 0x4000)
                            {
                                flags = 2;
                            }
                            else if (model == 0x8000)
                            {
                                flags = 1;
                            }
                            else
                            {
                                flags = item.flagType;
                            }

                            // The content location follows the same two-character subfolder layout
                            // that GetBackUpFileInfo uses for newer backups.
                            string xDirPath = Path.Combine(manifestPath, item.key.Substring(0, 2));
                            string fileBackUpPath = Path.Combine(xDirPath, item.key);

                            byte[] filedata = null;
                            // A blob already supplied on the record is used as it is and no
                            // metadata is generated for it.
                            if (item.fileByte != null)
                            {
                                filedata = item.fileByte;
                            }
                            else
                            {
                                byte[] fileHashBytes = null;
                                if (File.Exists(fileBackUpPath))
                                {
                                    // The tests use lowercase substrings and run in this order, so
                                    // a path containing "sms" takes this branch even in a domain
                                    // containing "whatsapp". For example
                                    // "Library/SMS/Attachments/ab/x.jpg" gets a message blob with
                                    // a digest, while "Library/SMS/sms.db" gets one without a
                                    // digest, both with ProtectionClass 3.
                                    if (item.Path.ToLower().Contains("sms"))
                                    {
                                        (long length, byte[] hash) = UpdateManifestDBFile(xDirPath, item.key);
                                        // The size is written back onto the caller's record, so
                                        // after the call it holds the stored file's actual length.
                                        item.FileLength = length;
                                        fileHashBytes = hash;

                                        if (item.Path.ToLower().EndsWith(".jpg"))
                                        {
                                            //img
                                            filedata = CreateMessageManifestFileBytes(item, fileHashBytes);
                                        }
                                        else
                                        {
                                            //db
                                            filedata = CreateMessageManifestFileBytes(item, fileHashBytes, false, true);
                                        }

                                    }
                                    else if (item.Path.ToLower().Contains("voicemail") || item.Domain.ToLower().Contains("line"))
                                    {
                                        (long length, byte[] hash) = UpdateManifestDBFile(xDirPath, item.key);
                                        // Paths containing "voicemail" or domains containing
                                        // "line" get the audio layout: the digest under "Digest"
                                        // and ProtectionClass 4, with size and hash taken from the
                                        // stored file.
                                        item.FileLength = length;
                                        fileHashBytes = hash;

                                        //audio
                                        filedata = CreateVoiceMailManifestFileBytes(item, fileHashBytes);
                                    }
                                    else if (item.Domain.ToLower().Contains("whatsapp") || item.Domain.ToLower().Contains("viber"))
                                    {
                                        // Domains containing "whatsapp" or "viber" get a blob
                                        // stamped with the current time and with the record's flag
                                        // as ProtectionClass; no hash is computed and FileLength
                                        // keeps its incoming value.
                                        filedata = CreateWhatsAppManifestFileBytes(item);
                                    }
                                    else
                                    {
                                        //db
                                        filedata = CreateNoteManifestFileBytes(item);
                                    }
                                }
                                else
                                {
                                    // Without stored content the same tests run, except the
                                    // voicemail one, which falls through to the note blob; the
                                    // message and note blobs then use ProtectionClass 0 and no
                                    // blob carries a digest.
                                    if (item.Path.ToLower().Contains("sms"))
                                    {
                                        filedata = CreateMessageManifestFileBytes(item, null, false, false);
                                    }
                                    else if (item.Domain.ToLower().Contains("whatsapp") || item.Domain.ToLower().Contains("viber"))
                                    {
                                        filedata = CreateWhatsAppManifestFileBytes(item, false);
                                    }
                                    else
                                    {
                                        filedata = CreateNoteManifestFileBytes(item, false);
                                    }
                                }
                            }

                            // The new row combines the record's key, domain and path with the
                            // flags and blob worked out above.
                            updateFilesAll.Add(new Files()
                            {
                                fileID = item.key,
                                domain = item.Domain,
                                relativePath = item.Path,
                                flags = flags,
                                file = filedata,
                            });
                        }
                        catch (Exception ex)
                        {
                            // A record that fails is logged and left out; the other records are
                            // still inserted.
                            System.Diagnostics.Trace.TraceError($"Message:{ex.Message},Stack:{ex.StackTrace}");
                        }
                    }
                }

                // All new rows go in with one call after the loop, and CheckPoint is called on the
                // database afterwards.
                manifestDb.InsertFilesTable(updateFilesAll);
                manifestDb.CheckPoint();
                }
            }
        }
        /// <summary>
        /// 删除manifest文件中指定条件数据
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="sqlString"></param>
        public void DeleteDomains(string manifestPath, string sqlString)
        {
            System.Diagnostics.Trace.TraceInformation($"Delete Domain Backup Save Path :{manifestPath}");
            string manifestPathTemp = string.Empty;
            // Accepts either the Manifest.db file path itself or the folder that contains it.
            if (manifestPath.EndsWith("Manifest.db"))
            {
                manifestPathTemp = manifestPath;
            }
            else
            {
                manifestPathTemp = Path.Combine(manifestPath, "Manifest.db");
            }
            if (File.Exists(manifestPathTemp))
            {
                try
                {
                    ManifestDb manifestDb = new ManifestDb(manifestPathTemp);
                    if (manifestDb.Db != null)
                    {
                        try
                        {
                            // The delete runs in a transaction; an error rolls it back and is only
                            // logged, and the database is disposed in both cases.
                            manifestDb.BeginTran();
                            // sqlString is passed to DeleteFiles unchanged; CreateSQl builds
                            // strings in the form it expects.
                            manifestDb.DeleteFiles(sqlString);
                            manifestDb.CommitTran();
                            manifestDb.CheckPoint();
                        }
                        catch (Exception ex)
                        {
                            System.Diagnostics.Trace.TraceWarning($" Delete ManifestDb Error:{ex}");
                            manifestDb.RollBackTrans();
                        }
                        finally
                        {
                            manifestDb.Dispose();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Failures while opening the database are logged and not rethrown, so callers
                    // cannot tell from the call itself that nothing was deleted.
                    System.Diagnostics.Trace.TraceWarning($" Create ManifestDb Error:{ex}");
                }
            }
        }
        /// <summary>
        /// 构建指定隔离还原的备份域
        /// </summary>
        /// <param name="likeNoDeleteDomain"></param>
        /// <param name="noDeleteDomain"></param>
        /// <param name="likeDeleteDomain"></param>
        /// <param name="deleteDomain"></param>
        /// <returns></returns>
        public string CreateSQl(string[] likeNoDeleteDomain, string[] noDeleteDomain, string[] likeDeleteDomain, string[] deleteDomain)
        {
            // Builds "(delete conditions) AND (keep conditions)". Example: likeDelete ["App"],
            // delete ["MediaDomain"], likeNoDelete null, noDelete ["AppDomain-x"] gives "((domain
            // LIKE '%App%') OR  domain in ('MediaDomain')) AND ( domain NOT in ('AppDomain-x'))".
            StringBuilder result = new StringBuilder();
            result.Append("(");
            if ((likeDeleteDomain != null) && likeDeleteDomain.Length > 0)
            {
                result.Append("(");
                for (int i = 0; i < likeDeleteDomain.Length; i++)
                {
                    // Each value has its single quotes doubled before it is embedded, e.g. "it's"
                    // becomes 'it''s'; the surrounding % turn the test into a substring match.
                    result.Append("domain LIKE '%" + EscapeSqlValue(likeDeleteDomain[i]) + "%'");
                    if (i != likeDeleteDomain.Length - 1)
                    {
                        result.Append(" OR ");
                    }
                }
                result.Append(")");
            }

            // A LIKE group and an IN list on the delete side are joined with OR, so matching
            // either one selects a row.
            if ((deleteDomain != null) && deleteDomain.Length > 0)
            {
                if ((likeDeleteDomain != null) && likeDeleteDomain.Length > 0)
                {
                    result.Append(" OR ");
                }
                result.Append(" domain in (");
                for (int i = 0; i < deleteDomain.Length; i++)
                {
                    result.Append("'" + EscapeSqlValue(deleteDomain[i]) + "'");
                    if (i != deleteDomain.Length - 1)
                    {
                        result.Append(",");
                    }
                }
                result.Append(")");
            }

            result.Append(")");
            // " AND (" is added only when a keep array has entries, and the keep half is closed
            // below.
            bool hasKeep = ((likeNoDeleteDomain != null) && likeNoDeleteDomain.Length > 0) || ((noDeleteDomain != null) && noDeleteDomain.Length > 0);
            if (hasKeep)
            {
                result.Append(" AND (");
            }
            if ((likeNoDeleteDomain != null) && likeNoDeleteDomain.Length > 0)
            {
                result.Append("(");
                for (int i = 0; i < likeNoDeleteDomain.Length; i++)
                {
                    // On the keep side the NOT LIKE terms are joined with AND, so a domain that
                    // contains any listed substring is kept out of the selection.
                    result.Append("domain NOT LIKE '%" + EscapeSqlValue(likeNoDeleteDomain[i]) + "%'");
                    if (i != likeNoDeleteDomain.Length - 1)
                    {
                        result.Append(" AND ");
                    }
                }
                result.Append(")");
            }

            if ((noDeleteDomain != null) && noDeleteDomain.Length > 0)
            {
                if ((likeNoDeleteDomain != null) && likeNoDeleteDomain.Length > 0)
                {
                    result.Append(" AND");
                }
                // The NOT in list is joined to the NOT LIKE group with AND, so a row matching
                // either keep test is not selected.
                result.Append(" domain NOT in (");
                for (int i = 0; i < noDeleteDomain.Length; i++)
                {
                    result.Append("'" + EscapeSqlValue(noDeleteDomain[i]) + "'");
                    if (i != noDeleteDomain.Length - 1)
                    {
                        result.Append(",");
                    }
                }
                result.Append(")");
            }
            if (hasKeep)
            {
                result.Append(")");
            }
            return result.ToString();
        }

        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes for SQL string literals; a null value stays null, and
            // concatenating null adds nothing, so a null entry becomes '' or '%%'.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// 检查原始数据库中是否包含所需要的文件夹domain，没有补全
        /// </summary>
        /// <param name="updateFiles">works收集的manifest数据</param>
        /// <param name="targetFiles">原始db中的数据</param>
        private void CheckFolder(List<MBFileRecord> updateFiles, List<Files> targetFiles)
        {
            // Holds the folder records created so far so that files sharing a parent folder create
            // it only once.
            List<MBFileRecord> folderTemp = new List<MBFileRecord>();
            foreach (var item in updateFiles)
            {
                // Only regular files (type bits 0x8000) cause folders to be created; folders and
                // other types already in the list are left alone.
                if ((item.Mode & 0xF000) == 0x8000)
                {
                    string folder, relativePath = item.Path;
                    // The parent is everything before the last "/", e.g.
                    // "Library/SMS/Attachments/ab/x.jpg" gives "Library/SMS/Attachments/ab"; a
                    // path with no "/" has no parent and is skipped.
                    int filePathNum = relativePath.LastIndexOf("/");
                    if (filePathNum >= 0)
                    {
                        folder = relativePath.Substring(0, filePathNum);
                        // Folder inodes start from the file's inode plus 1000 and grow by one
                        // before each attempt, e.g. a file with inode 50 gives its first folder
                        // 1051 and the next 1052; the number is used up even when the database
                        // already has that folder and no record is made.
                        ulong folderInode = item.inode + 1000;

                        // Walks up one level per pass, e.g. "Library/SMS/Attachments/ab" →
                        // "Library/SMS/Attachments" → "Library/SMS" → "Library", leaving the last
                        // segment without "/" for the step after the loop.
                        while (folder.Contains("/"))
                        {
                            // A level that is already in the update list or already created here
                            // is skipped, but the walk still strips a segment so it goes on up.
                            if (updateFiles.Find(mb => mb.Path == folder) == null &&
                                folderTemp.Find(mb => mb.Path == folder) == null)
                            {
                                folderInode++;
                                MBFileRecord r = CretaeFolderFileRecord(targetFiles, item.Domain, folder, folderInode);
                                if (r != null)
                                {
                                    folderTemp.Add(r);
                                }

                                folder = folder.Substring(0, folder.LastIndexOf("/"));
                            }
                            else
                            {
                                folder = folder.Substring(0, folder.LastIndexOf("/"));
                            }
                        }

                        //最后根目录
                        folderInode++;
                        // The top-level folder is built first and kept only when it is not already
                        // in the update list or in folderTemp; CretaeFolderFileRecord itself
                        // returns null when the database already has it.
                        MBFileRecord mbFile = CretaeFolderFileRecord(targetFiles, item.Domain, folder, folderInode);
                        if (mbFile != null && updateFiles.Find(mb => mb.Path == folder) == null &&
                            folderTemp.Find(mb => mb.Path == folder) == null)
                        {
                            folderTemp.Add(mbFile);
                        }
                    }
                }
            }

            // The new folder records are appended to the end of the caller's list, after all the
            // original records.
            updateFiles.AddRange(folderTemp);
            updateFiles = updateFiles.OrderBy(p => p.Path).ToList();
        }
        /// <summary>
        /// 构建一个目录结构的manifestfile对象
        /// </summary>
        /// <param name="targetFiles">文件数据</param>
        /// <param name="domain">增量文件的domain</param>
        /// <param name="folder">目录</param>
        /// <param name="folderInode">传入的目录inode值</param>
        /// <returns>manifestfile对象</returns>
        private MBFileRecord CretaeFolderFileRecord(List<Files> targetFiles, string domain, string folder, ulong folderInode)
        {
            // An empty folder name yields no record.
            if (string.IsNullOrEmpty(folder))
            {
                return null;
            }
            // A new record is made only when no existing row has this relativePath; the match is
            // on the path alone, without comparing domains.
            MBFileRecord mbFile = targetFiles.Find(p => p.relativePath.Equals(folder)) == null
                        ? new MBFileRecord()
                        {
                            Domain = domain,
                            FileLength = 0,
                            UserId = 501,
                            GroupId = 501,
                            Path = folder,
                            ProtectionClass = 0,
                            Mode = 16877,
                            inode = folderInode,
                            flag = 2,
                        }
                        : null;
            if (mbFile != null)
            {
                string value = $"{mbFile.Domain}-{mbFile.Path}";
                // The key is the lowercase SHA-1 hex of "domain-path", the same scheme
                // CreateMBFileRecordObject uses, e.g. "HomeDomain-Library" hashes to a
                // 40-character lowercase name.
                mbFile.key = CreateManifestFileKey(value).ToLower();
            }

            return mbFile;
        }

        /// <summary>
        /// Returns the stored file's length and SHA-1; a missing file gives length 0 and an empty
        /// array.
        /// </summary>
        public (long length, byte[] hash) UpdateManifestDBFile(string targetBackupPath, string dbKey)
        {
            long length = 0;
            byte[] hashStr = new byte[0];
            //获取文件的sha1码
            string filePath = Path.Combine(targetBackupPath, dbKey);
            if (File.Exists(filePath))
            {
                FileInfo fileInfo = new FileInfo(filePath);
                long fileSize = fileInfo.Length;
                length = fileSize;
                try
                {
                    SHA1CryptoServiceProvider get_md5 = new SHA1CryptoServiceProvider();
                    // The file is opened for reading with ReadWrite sharing, so it can be
                    // read while other handles have it open for writing.
                    byte[] byte_get_md5;
                    using (FileStream get_file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                    // The whole file is read into one buffer sized from FileInfo before it is
                    // hashed.
                    byte_get_md5 = new byte[fileSize];
                    BinaryReader read_9 = new BinaryReader(get_file);
                    read_9.Read(byte_get_md5, 0, (int)fileSize);
                    read_9.Close();
                    get_file.Close();
                    }
                    // SHA-1 always yields 20 bytes, which is the length the archive editing below
                    // looks for.
                    hashStr = get_md5.ComputeHash(byte_get_md5);
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }

            return (length, hashStr);
        }

        public byte[] CreateMbFile(string targetBackupPath, string dbKey, byte[] fileBytes)
        {
            // Recomputes size and hash from the stored file before editing the blob that was
            // passed in.
            var (length, hashStr) = UpdateManifestDBFile(targetBackupPath, dbKey);
            // The binary blob is turned into XML by the mbdb service and parsed; a blob that does
            // not parse to a dictionary yields null.
            var objFile = calriVio.Utilities.Plist.PListReadWrite.readPlist(ManifestExtractService.mbdb.FormatPlistToXMLData(fileBytes)) as Dictionary<string, object>;
            if (objFile == null)
            {
                return null;
            }
            // The indexer throws KeyNotFoundException when the archive has no "$objects" entry.
            object objTemp = (objFile)["$objects"];
            if (objTemp != null && objTemp is List<object>)
            {
                bool isUpdateHaseManifextFile = false;
                List<object> objList = (objFile)["$objects"] as List<object>;
                // Scans $objects in order: the first raw 20-byte array is replaced by the new
                // hash; dictionaries with "Size" get the new length; a dictionary whose NS.data is
                // 20 bytes long gets the hash. The first hash replacement ends the scan, so only
                // "Size" entries before it are updated; in the message layout that is index 1
                // (Size) and then index 3 (NS.data).
                for (int i = 0; i < objList.Count; i++)
                {
                    if (objList[i] is byte[])
                    {
                        byte[] hashBytes = objList[i] as byte[];
                        if (hashBytes.Length != 20)
                        {
                            continue;
                        }
                        objList[i] = hashStr;
                        isUpdateHaseManifextFile = true;
                        break;
                    }
                    Dictionary<string, object> objTemp1 = objList[i] as Dictionary<string, object>;
                    if (objTemp1 != null)
                    {
                        if (objTemp1.ContainsKey("Size"))
                        {
                            objTemp1["Size"] = length;
                        }
                        if (objTemp1.ContainsKey("NS.data"))
                        {
                            byte[] objTemp2 = objTemp1["NS.data"] as byte[];
                            if (objTemp2 != null && objTemp2.Length == 20)
                            {
                                objTemp1["NS.data"] = hashStr;
                                isUpdateHaseManifextFile = true;
                                break;
                            }
                        }
                    }
                }

                // With no 20-byte slot found, the hash is appended at the end of $objects with no
                // CF$UID pointing at it; an empty hash from a missing file is not appended.
                if (!isUpdateHaseManifextFile && hashStr != null && hashStr.Length > 0)
                {
                    objList.Add(hashStr);
                }
            }

            // Re-encodes the edited archive as a binary plist; null means the conversion failed.
            return WriteBinaryManifestPlist(objFile);
        }

        /// <summary>
        /// Applies the same hash and size edit as CreateMbFile to the blob of an existing row,
        /// using the size and hash the caller passes.
        /// </summary>
        public void UpdateManifestDB(string manifestPath, string DBKey, long size, byte[] hashStr)
        {
            string manifestPathTemp = Path.Combine(manifestPath, "Manifest.db");
            if (File.Exists(manifestPathTemp))
            {
                using (ManifestDb manifestDb = new ManifestDb(manifestPathTemp))
                {

                // Loads only the row whose fileID equals DBKey, using an ordinal, case-sensitive
                // match; with no such row nothing changes.
                Files manifestDbFile = manifestDb.GetFiles(i => i.fileID.Equals(DBKey)).FirstOrDefault(p => p.fileID.Equals(DBKey));
                if (manifestDbFile != null)
                {
                    // Stored blobs are binary plists; they are turned into XML so that
                    // PListReadWrite can parse them into dictionaries and lists.
                    byte[] fileDbBytes = ManifestExtractService.mbdb.FormatPlistToXMLData(manifestDbFile.file);
                    Dictionary<string, object> objFileDb = null;

                    object objTemp = calriVio.Utilities.Plist.PListReadWrite.readPlist(fileDbBytes);
                    if (objTemp != null && objTemp is Dictionary<string, object>)
                    {
                        objFileDb = objTemp as Dictionary<string, object>;
                        if (objFileDb == null)
                        {
                            return;
                        }

                        object objObjects = (objFileDb)["$objects"];
                        if (objObjects != null && objObjects is List<object>)
                        {
                            bool isUpdateHaseManifextFile = false;
                            List<object> objList = (objFileDb)["$objects"] as List<object>;
                            // Same scan as in CreateMbFile: it stops at the first 20-byte slot it
                            // replaces, and only "Size" entries before that point get the new
                            // size.
                            for (int i = 0; i < objList.Count; i++)
                            {
                                if (objList[i] is byte[])
                                {
                                    byte[] hashBytes = objList[i] as byte[];
                                    if (hashBytes.Length != 20)
                                    {
                                        continue;
                                    }
                                    objList[i] = hashStr;
                                    isUpdateHaseManifextFile = true;
                                    break;
                                }

                                Dictionary<string, object> objTemp1 = objList[i] as Dictionary<string, object>;
                                if (objTemp1 != null)
                                {
                                    if (objTemp1.ContainsKey("Size"))
                                    {
                                        objTemp1["Size"] = size;
                                    }
                                    if (objTemp1.ContainsKey("NS.data"))
                                    {
                                        byte[] objTemp2 = objTemp1["NS.data"] as byte[];
                                        if (objTemp2 != null && objTemp2.Length == 20)
                                        {
                                            objTemp1["NS.data"] = hashStr;
                                            isUpdateHaseManifextFile = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!isUpdateHaseManifextFile && hashStr != null && hashStr.Length > 0)
                            {
                                objList.Add(hashStr);
                            }
                        }
                    }

                    // objTemp is the same object as objFileDb, so the edits made above are what
                    // gets re-encoded here.
                    byte[] fileDbHash = WriteBinaryManifestPlist(objTemp);
                    // The row is rewritten only when encoding produced bytes; otherwise the stored
                    // blob stays as it was.
                    if (fileDbHash != null && fileDbHash.Length > 0)
                    {
                        manifestDbFile.file = fileDbHash;
                        manifestDb.UpdateFiles(manifestDbFile);
                    }
                }
                }

                // Forces a garbage collection after the update.
                ReleaseResources();
            }
        }
        /// <summary>
        /// 构建manifest文件名的方法
        /// </summary>
        /// <param name="fileNameKeyStr"></param>
        /// <returns></returns>
        public string CreateManifestFileKey(string fileNameKeyStr)
        {
            // Returns an empty string when hashing throws; otherwise 40 hex characters.
            string fileKeyRet = "";
            try
            {
                SHA1CryptoServiceProvider get_md5 = new SHA1CryptoServiceProvider();
                byte[] byte_get_md5 = Encoding.UTF8.GetBytes(fileNameKeyStr);
                string fileName = "";
                byte[] hashStr = get_md5.ComputeHash(byte_get_md5);
                for (int i = 0; i < hashStr.Length; i++)
                {
                    // Each of the 20 hash bytes becomes two lowercase hex digits, e.g. 0x0A gives
                    // "0a".
                    fileName += hashStr[i].ToString("x2");
                }
                // Returned in uppercase; every caller in this class lowercases it again before
                // using it as a key.
                fileKeyRet = fileName.ToUpper();
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Create manifest filename key exception:" + ex.Message);
            }

            return fileKeyRet;
        }

        /// <summary>
        /// Builds a keyed-archiver plist for one record. CF$UID values are indexes into $objects: 0
        /// "$null", 1 the attribute dictionary that $top.root points to, 2 the path string, 3 the
        /// class description that $class points to.
        /// </summary>
        public byte[] CreateNoteManifestFileBytes(MBFileRecord source, bool isFile = true)
        {
            byte[] bytes = new byte[] { };
            Dictionary<string, object> X0 = new Dictionary<string, object>();
            X0.Add("$archiver", "NSKeyedArchiver");

            List<object> X1 = new List<object>();

            X1.Add("$null");
            Dictionary<string, object> X2 = new Dictionary<string, object>();
            Dictionary<string, object> XSub1 = new Dictionary<string, object>();
            XSub1.Add("CF$UID", 3);
            X2.Add("$class", XSub1);
            // Birth takes aTimeSpan, LastModified bTimeSpan and LastStatusChange cTimeSpan from
            // the record as they are.
            X2.Add("Birth", source.aTimeSpan);
            X2.Add("Flags", 0);
            X2.Add("GroupID", source.GroupId);
            X2.Add("InodeNumber", source.inode);
            X2.Add("LastModified", source.bTimeSpan);
            X2.Add("LastStatusChange", source.cTimeSpan);
            X2.Add("Mode", source.Mode);
            // ProtectionClass is 3 when content exists and 0 when it does not; InsertManifestDB
            // passes false only when the stored file is missing.
            if (isFile)
            {
                X2.Add("ProtectionClass", 3);
            }
            else
            {
                X2.Add("ProtectionClass", 0);
            }

            Dictionary<string, object> XSub2 = new Dictionary<string, object>();
            XSub2.Add("CF$UID", 2);
            X2.Add("RelativePath", XSub2);
            // Size is the record's FileLength, which this path never recomputes, so it stays
            // whatever the caller set.
            X2.Add("Size", source.FileLength);
            X2.Add("UserID", source.UserId);

            X1.Add(X2);
            X1.Add(source.Path);

            //CF$UID：2，对应relativepath
            //CF$UID：3，对应MBFile

            Dictionary<string, object> vs = new Dictionary<string, object>();
            List<Object> objects = new List<object>();
            objects.Add("MBFile");
            objects.Add("NSObject");
            vs.Add("$classes", objects);
            vs.Add("$classname", "MBFile");
            X1.Add(vs);
            X0.Add("$objects", X1);

            Dictionary<string, object> X3 = new Dictionary<string, object>();
            Dictionary<string, object> XSub3 = new Dictionary<string, object>();
            XSub3.Add("CF$UID", 1);
            X3.Add("root", XSub3);

            X0.Add("$top", X3);
            X0.Add("$version", 100000);

            // Null when encoding fails, which leaves the inserted row with no blob.
            bytes = WriteBinaryManifestPlist(X0);

            return bytes;
        }

        /// <summary>
        /// With isCreateHash the digest adds two objects and the layout becomes 0 "$null", 1
        /// attributes, 2 path, 3 digest, 4 NSMutableData class, 5 MBFile class, so $class is 5 and
        /// ExtendedAttributes points to 3; without it the MBFile class sits at 3.
        /// </summary>
        byte[] CreateMessageManifestFileBytes(MBFileRecord source, byte[] targethashStr, bool isCreateHash = true, bool isFile = true)
        {
            byte[] bytes = new byte[] { };
            Dictionary<string, object> X0 = new Dictionary<string, object>();
            X0.Add("$archiver", "NSKeyedArchiver");
            List<object> X1 = new List<object>();
            //1/MBFile
            X1.Add("$null");
            Dictionary<string, object> X2 = new Dictionary<string, object>();
            Dictionary<string, object> XSub1 = new Dictionary<string, object>();
            if (isCreateHash)
            {
                XSub1.Add("CF$UID", 5);
            }
            else
            {
                XSub1.Add("CF$UID", 3);
            }
            X2.Add("$class", XSub1);
            X2.Add("Birth", source.aTimeSpan);
            // In this layout the hash is referenced through the "ExtendedAttributes" key.
            if (isCreateHash)
            {
                Dictionary<string, object> dictExtendedAttributes = new Dictionary<string, object>();
                dictExtendedAttributes.Add("CF$UID", 3);
                X2.Add("ExtendedAttributes", dictExtendedAttributes);
            }
            X2.Add("GroupID", source.GroupId);
            X2.Add("InodeNumber", source.inode);
            X2.Add("LastModified", source.bTimeSpan);
            X2.Add("LastStatusChange", source.cTimeSpan);
            X2.Add("Mode", source.Mode);
            if (isFile)
            {
                X2.Add("ProtectionClass", 3);
            }
            else
            {
                X2.Add("ProtectionClass", 0);
            }
            Dictionary<string, object> XSub2 = new Dictionary<string, object>();
            XSub2.Add("CF$UID", 2);
            X2.Add("RelativePath", XSub2);
            X2.Add("Size", source.FileLength);
            X2.Add("UserID", source.UserId);

            X1.Add(X2);
            X1.Add(source.Path);
            if (isCreateHash)
            {
                Dictionary<string, object> dictDigest = new Dictionary<string, object>();
                Dictionary<string, object> dictCF = new Dictionary<string, object>();
                dictCF.Add("CF$UID", 4);
                dictDigest.Add("$class", dictCF);
                // The raw hash bytes go in as NS.data; at 20 bytes this is the slot that
                // CreateMbFile and UpdateManifestDB later find and replace.
                dictDigest.Add("NS.data", targethashStr);
                Dictionary<string, object> vsTemp = new Dictionary<string, object>();
                List<Object> arrayTemp = new List<object>();
                arrayTemp.Add("NSMutableData");
                arrayTemp.Add("NSData");
                arrayTemp.Add("NSObject");
                vsTemp.Add("$classes", arrayTemp);
                vsTemp.Add("$classname", "NSMutableData");
                //3/NSMutableData
                X1.Add(dictDigest);
                //4/$classes NSMutableData
                X1.Add(vsTemp);
            }

            //CF$UID：2，对应relativepath
            //CF$UID：3，对应MBFile，文件id
            //CF$UID：4，对应7/NSMutableData
            //CF$UID：5，对应uid属性：0
            //6/NSObject   7/NSMutableData   NSObject

            //5/MBFile
            Dictionary<string, object> vs = new Dictionary<string, object>();
            List<Object> objects = new List<object>();
            objects.Add("MBFile");
            objects.Add("NSObject");
            vs.Add("$classes", objects);
            vs.Add("$classname", "MBFile");

            // Always the last object, which is why its index is 5 with a digest and 3 without one.
            X1.Add(vs);
            X0.Add("$objects", X1);

            Dictionary<string, object> X3 = new Dictionary<string, object>();
            Dictionary<string, object> XSub3 = new Dictionary<string, object>();
            XSub3.Add("CF$UID", 1);
            X3.Add("root", XSub3);

            X0.Add("$top", X3);
            X0.Add("$version", 100000);

            bytes = WriteBinaryManifestPlist(X0);

            return bytes;
        }

        /// <summary>
        /// With isFile true the layout is the same six objects as the message blob with a digest,
        /// but the digest is referenced under "Digest" and ProtectionClass is 4; InsertManifestDB
        /// only calls it that way.
        /// </summary>
        byte[] CreateVoiceMailManifestFileBytes(MBFileRecord source, byte[] targethashStr, bool isFile = true)
        {
            byte[] bytes = new byte[] { };
            Dictionary<string, object> X0 = new Dictionary<string, object>();
            X0.Add("$archiver", "NSKeyedArchiver");
            List<object> X1 = new List<object>();

            X1.Add("$null");
            Dictionary<string, object> X2 = new Dictionary<string, object>();
            Dictionary<string, object> XSub1 = new Dictionary<string, object>();
            // The class index is fixed at 5, which matches the six-object layout built when isFile
            // is true.
            XSub1.Add("CF$UID", 5);

            X2.Add("$class", XSub1);
            X2.Add("Birth", source.aTimeSpan);
            if (isFile)
            {
                Dictionary<string, object> dictExtendedAttributes = new Dictionary<string, object>();
                dictExtendedAttributes.Add("CF$UID", 3);
                X2.Add("Digest", dictExtendedAttributes);
            }
            X2.Add("GroupID", source.GroupId);
            X2.Add("InodeNumber", source.inode);
            X2.Add("LastModified", source.bTimeSpan);
            X2.Add("LastStatusChange", source.cTimeSpan);
            X2.Add("Mode", source.Mode);
            if (isFile)
            {
                X2.Add("ProtectionClass", 4);
            }
            else
            {
                X2.Add("ProtectionClass", 0);
            }

            Dictionary<string, object> XSub2 = new Dictionary<string, object>();
            XSub2.Add("CF$UID", 2);
            X2.Add("RelativePath", XSub2);
            X2.Add("Size", source.FileLength);
            X2.Add("UserID", source.UserId);

            X1.Add(X2);
            X1.Add(source.Path);
            //录音文件
            if (isFile)
            {
                // Builds the digest object at index 3 and its NSMutableData class at index 4, in
                // the same shape as the message blob.
                Dictionary<string, object> dictDigest = new Dictionary<string, object>();
                Dictionary<string, object> dictCF = new Dictionary<string, object>();
                dictCF.Add("CF$UID", 4);
                dictDigest.Add("$class", dictCF);
                dictDigest.Add("NS.data", targethashStr);
                Dictionary<string, object> vsTemp = new Dictionary<string, object>();
                List<Object> arrayTemp = new List<object>();
                arrayTemp.Add("NSMutableData");
                arrayTemp.Add("NSData");
                arrayTemp.Add("NSObject");
                vsTemp.Add("$classes", arrayTemp);
                vsTemp.Add("$classname", "NSMutableData");
                //3/NSMutableData
                X1.Add(dictDigest);
                //4/$classes NSMutableData
                X1.Add(vsTemp);
            }

            //CF$UID：2，对应relativepath
            //CF$UID：3，对应MBFile
            //CF$UID：4，对应7/NSMutableData
            //CF$UID：5，对应uid属性：0
            //6/NSObject   7/NSMutableData   NSObject

            //录音文件
            Dictionary<string, object> vs = new Dictionary<string, object>();
            List<Object> objects = new List<object>();
            objects.Add("MBFile");
            objects.Add("NSObject");
            vs.Add("$classes", objects);
            vs.Add("$classname", "MBFile");

            X1.Add(vs);
            X0.Add("$objects", X1);

            Dictionary<string, object> X3 = new Dictionary<string, object>();
            Dictionary<string, object> XSub3 = new Dictionary<string, object>();
            XSub3.Add("CF$UID", 1);
            X3.Add("root", XSub3);

            X0.Add("$top", X3);
            X0.Add("$version", 100000);

            bytes = WriteBinaryManifestPlist(X0);

            return bytes;
        }

        /// <summary>
        /// Uses the same three-object layout as the note blob, but stamps Birth, LastModified and
        /// LastStatusChange with the current time and takes ProtectionClass from the record's flag.
        /// </summary>
        byte[] CreateWhatsAppManifestFileBytes(MBFileRecord source, bool isCreateHash = true)
        {
            byte[] bytes = new byte[] { };
            Dictionary<string, object> X0 = new Dictionary<string, object>();
            X0.Add("$archiver", "NSKeyedArchiver");

            List<object> X1 = new List<object>();

            X1.Add("$null");
            Dictionary<string, object> X2 = new Dictionary<string, object>();
            Dictionary<string, object> XSub1 = new Dictionary<string, object>();
            XSub1.Add("CF$UID", 3);
            X2.Add("$class", XSub1);
            // Each stamp calls the converter separately and casts the result to int.
            X2.Add("Birth", (int)TimeStampConverter.ConvertCurrentToLowTime());
            X2.Add("Flags", 0);
            X2.Add("GroupID", source.GroupId);
            X2.Add("InodeNumber", source.inode);
            X2.Add("LastModified", (int)TimeStampConverter.ConvertCurrentToLowTime());
            X2.Add("LastStatusChange", (int)TimeStampConverter.ConvertCurrentToLowTime());
            X2.Add("Mode", source.Mode);
            // The flag is cast to int before it is stored.
            X2.Add("ProtectionClass", (int)source.flag);

            Dictionary<string, object> XSub2 = new Dictionary<string, object>();
            XSub2.Add("CF$UID", 2);
            X2.Add("RelativePath", XSub2);
            X2.Add("Size", source.FileLength);
            X2.Add("UserID", source.UserId);

            X1.Add(X2);
            X1.Add(source.Path);

            //CF$UID：2，对应relativepath
            //CF$UID：3，对应MBFile

            Dictionary<string, object> vs = new Dictionary<string, object>();
            List<Object> objects = new List<object>();
            objects.Add("MBFile");
            objects.Add("NSObject");
            vs.Add("$classes", objects);
            vs.Add("$classname", "MBFile");
            X1.Add(vs);
            X0.Add("$objects", X1);

            Dictionary<string, object> X3 = new Dictionary<string, object>();
            Dictionary<string, object> XSub3 = new Dictionary<string, object>();
            XSub3.Add("CF$UID", 1);
            X3.Add("root", XSub3);

            X0.Add("$top", X3);
            X0.Add("$version", 100000);

            bytes = WriteBinaryManifestPlist(X0);

            return bytes;
        }

        /// <summary>
        /// 把manifest文件从字典写成二进制字节流
        /// </summary>
        /// <param name="manifest"></param>
        /// <returns></returns>
        public byte[] WriteBinaryManifestPlist(object manifest)
        {
            // Converts a dictionary/list tree to XML text with PListReadWrite and then to a binary
            // plist; any exception is logged and null is returned.
            byte[] bytes = null;
            try
            {
                string xmlStr = calriVio.Utilities.Plist.PListReadWrite.writeXml(manifest);
                byte[] xmlbyte = Encoding.UTF8.GetBytes(xmlStr);
                // An empty XML string skips the binary conversion and leaves the result null.
                if (xmlbyte != null && xmlbyte.Length > 0)
                {
                    bytes = FormatPlistFromXMLData(xmlbyte);
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("StackTrace:" + ex.StackTrace + "---Message:" + ex.Message);
            }
            return bytes;
        }

        /// <summary>
        /// XML格式化成二进制格式
        /// </summary>
        /// <param name="databyte"></param>
        /// <returns></returns>
        public byte[] FormatPlistFromXMLData(byte[] databyte)
        {
            byte[] arraybyte = null;

            // Each Core Foundation object created here is released in the reverse order of
            // creation after its bytes are copied; a step that returns zero stops the chain and
            // leaves the result null.
            IntPtr val = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, databyte, (uint)databyte.Length);
            if (val != IntPtr.Zero)
            {
                char[] c = new char[1000];
                // Parses the XML data into a property list, with a 1000-character buffer passed
                // for the error output.
                IntPtr val2 = AppleMobileDeviceAPI.CFPropertyListCreateFromXMLData(IntPtr.Zero, val, 0, c);
                if (val2 != IntPtr.Zero)
                {
                    char[] c2 = new char[1000];
                    // Serializes the parsed property list into a new CFData using the format
                    // argument shown.
                    IntPtr val3 = AppleMobileDeviceAPI.CFPropertyListCreateData(IntPtr.Zero, val2, (IntPtr)200, 0, c2);
                    if (val3 != IntPtr.Zero)
                    {
                        int Length = AppleMobileDeviceAPI.CFDataGetLength(val3);
                        // A zero length leaves the result null rather than an empty array.
                        if (Length > 0)
                        {
                            IntPtr val4 = AppleMobileDeviceAPI.CFDataGetBytePtr(val3);
                            arraybyte = new byte[Length];
                            if (val4 != IntPtr.Zero)
                            {
                                byte b;
                                // Bytes are copied one at a time into managed memory before the
                                // CFData they belong to is released two lines below.
                                for (int i = 0; i < Length; i++)
                                {
                                    b = System.Runtime.InteropServices.Marshal.ReadByte(val4, i);
                                    arraybyte[i] = b;
                                }
                            }
                        }
                        AppleMobileDeviceAPI.CFRelease(val3);
                    }
                    AppleMobileDeviceAPI.CFRelease(val2);
                }
                AppleMobileDeviceAPI.CFRelease(val);
            }

            return arraybyte;
        }

        /// <summary>
        /// 二进制格式化成xml格式
        /// </summary>
        /// <param name="databyte"></param>
        /// <returns></returns>
        public byte[] FormatPlistToXMLData(byte[] databyte)
        {
            byte[] arraybyte = null;
            // Null or empty input returns null without calling into Core Foundation.
            if (databyte != null && databyte.Length > 0)
            {
                IntPtr val = AppleMobileDeviceAPI.CFDataCreate(IntPtr.Zero, databyte, (uint)databyte.Length);
                if (val != IntPtr.Zero)
                {
                    char[] c = new char[1000];
                    // Parses the binary data into a property list and writes it back out as XML
                    // data.
                    IntPtr val2 = AppleMobileDeviceAPI.CFPropertyListCreateWithData(IntPtr.Zero, val, 0, IntPtr.Zero, c);
                    IntPtr val3 = val2 != IntPtr.Zero ? AppleMobileDeviceAPI.CFPropertyListCreateXMLData(IntPtr.Zero, val2) : IntPtr.Zero;
                    if (val3 != IntPtr.Zero)
                    {
                        int Length = AppleMobileDeviceAPI.CFDataGetLength(val3);
                        IntPtr val4 = AppleMobileDeviceAPI.CFDataGetBytePtr(val3);
                        // Allocated with the reported length even when it is zero, so an empty XML
                        // result gives an empty array rather than null.
                        arraybyte = new byte[Length];
                        if (val4 != IntPtr.Zero)
                        {
                            byte b;
                            for (int i = 0; i < Length; i++)
                            {
                                b = System.Runtime.InteropServices.Marshal.ReadByte(val4, i);
                                arraybyte[i] = b;
                            }
                        }
                        AppleMobileDeviceAPI.CFRelease(val3);
                    }
                    if (val2 != IntPtr.Zero)
                    {
                        AppleMobileDeviceAPI.CFRelease(val2);
                    }
                    AppleMobileDeviceAPI.CFRelease(val);
                }
            }
            return arraybyte;
        }

        # endregion

        /// <summary>
        /// 删除Manifest.db数据库中的数据
        /// </summary>
        /// <param name="manifestPath"></param>
        /// <param name="deleteMBList"></param>
        public void DeleteManifestDB(string manifestPath, List<MBFileRecord> deleteMBList)
        {
            // Nothing happens when the backup folder has no Manifest.db.
            string manifestPathTemp = Path.Combine(manifestPath, "Manifest.db");
            if (File.Exists(manifestPathTemp))
            {
                using (ManifestDb manifestDb = new ManifestDb(manifestPathTemp))
                {
                foreach (var item in deleteMBList)
                {
                    // The row is deleted by key first; an exception here is not caught and stops
                    // the loop with the remaining records untouched.
                    manifestDb.DeleteFileByID(item.key);
                    //删除备份的文件
                    try
                    {
                        // The stored content is found with the same two-character subfolder layout
                        // that InsertManifestDB uses; failures removing it are logged and the loop
                        // moves on.
                        string xDirPath = Path.Combine(manifestPath, item.key.Substring(0, 2));
                        string path = Path.Combine(xDirPath, item.key);
                        if (File.Exists(path))
                        {
                            File.Delete(path);
                        }
                    }
                    catch (Exception ex)
                    {
                        System.Diagnostics.Trace.TraceError("StackTrace:" + ex.StackTrace + "---Message:" + ex.Message);
                    }
                }
                }
            }
        }

        public void CleanData()
        {
            // Takes the read lock, so it waits for a parse whose workers are still adding.
            lock (_readLock)
            {
            // Empties every cached list and then the dictionary; lists already returned by
            // ReadManifestDataList are separate lists, so callers keep their results.
            foreach (var item in ManifestCacheDictionary)
            {
                item.Value?.Clear();
            }
            ManifestCacheDictionary.Clear();
            }
        }

        /// <summary>
        /// 释放占用的内存
        /// </summary>
        private void ReleaseResources()
        {
            // Forces a full garbage collection.
            GC.Collect();
        }

        Version GetVersion(string backup)
        {
            try
            {
                // Parses Info.plist with plist-cil and reads "Product Version", e.g. "12.4" gives
                // Major 12; a single-part value such as "12" makes the Version constructor throw,
                // which leads to the exception below.
                return new Version(
                    ((Claunia.PropertyList.NSDictionary)Claunia.PropertyList.PropertyListParser.Parse(new FileInfo(Path.Combine(backup, "Info.plist"))))
                    .ObjectForKey("Product Version").ToString()
                    );
            }
            catch (Exception)
            {
                System.Diagnostics.Trace.TraceError("GetVersion Fail!");
            }

            // Reached only when parsing failed, so callers get an exception and never a null
            // version.
            throw new Exception("Version that does not exist!");
        }       

        #region 备份过程中manifest.db的创建

        //used in backup manifestdb.create
        public MBFileRecord CreateMBFileRecordObject(MBFileRecord source, string path)
        {
            // Copies every field of source except Path, PathBytes, PathByte1 and key, which are
            // rebuilt from the new path.
            MBFileRecord item = new MBFileRecord();
            item.Domain = source.Domain;
            item.DomainBytes = source.DomainBytes;
            item.DomainByte1 = source.DomainByte1;

            item.Path = path;
            item.PathBytes = Encoding.UTF8.GetBytes(path);
            // The UTF-8 length is stored in a single byte and wraps above 255, e.g. a 300-byte
            // path stores 44.
            item.PathByte1 = (byte)item.PathBytes.Length;

            // The key depends on the domain and the new path, so a record copied to another path
            // gets its own key.
            string fileKey = $"{item.Domain}-{item.Path}";
            item.key = CreateManifestFileKey(fileKey).ToLower();

            item.AlwaysByte0 = source.AlwaysByte0;
            item.AlwaysByte1 = source.AlwaysByte1;
            item.AlwaysBytes = source.AlwaysBytes;
            item.LinkByte0 = source.LinkByte0;
            item.LinkByte1 = source.LinkByte1;
            item.propertybyte = source.propertybyte;
            item.Properties = source.Properties;
            item.PropertyCount = source.PropertyCount;
            item.aTimeSpan = source.aTimeSpan;
            item.aTime = source.aTime;
            item.bTimeSpan = source.bTimeSpan;
            item.bTime = source.bTime;
            item.cTimeSpan = source.cTimeSpan;
            item.cTime = source.cTime;
            item.UserId = source.UserId;
            item.GroupId = source.GroupId;
            item.Mode = source.Mode;
            item.flag = source.flag;
            item.FileLength = source.FileLength;
            item.inode = source.inode;
            item.data = source.data;
            item.DataHash = source.DataHash;
            return item;
        }

        //used in backup manifestdb.create
        public MBFileRecord CreateMBFileRecordObject(string path, string domain)
        {
            // Builds a fresh record with the current time for all three stamps; Mode, FileLength,
            // inode and flag keep their defaults.
            MBFileRecord item = new MBFileRecord();

            item.Domain = domain;
            item.DomainBytes = Encoding.UTF8.GetBytes(item.Domain);
            // The UTF-8 length is stored in a single byte, with the same wrap above 255 as the
            // path length.
            item.DomainByte1 = (byte)item.DomainBytes.Length;

            item.Path = path;
            item.PathBytes = Encoding.UTF8.GetBytes(path);
            item.PathByte1 = (byte)item.PathBytes.Length;

            string fileKey = $"{item.Domain}-{item.Path}";
            // Same key scheme as CretaeFolderFileRecord: the lowercase SHA-1 hex of "domain-path".
            item.key = Instence.CreateManifestFileKey(fileKey).ToLower();

            item.AlwaysByte0 = 0xFF;
            item.AlwaysByte1 = 0xFF;
            item.LinkByte0 = 0xFF;
            item.LinkByte1 = 0xFF;
            item.propertybyte = new byte[] { 0 };
            item.Properties = new Property[] { };

            // Each stamp is taken from a separate call and cast to int, and the DateTime fields
            // are derived from those int values.
            item.aTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            item.aTime = TimeStampConverter.ConvertLowToTime(item.aTimeSpan);

            item.bTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            item.bTime = TimeStampConverter.ConvertLowToTime(item.bTimeSpan);

            item.cTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            item.cTime = TimeStampConverter.ConvertLowToTime(item.cTimeSpan);

            // User and group ids are set to 501, the same values CretaeFolderFileRecord gives
            // folder records.
            item.UserId = 501;
            item.GroupId = 501;
            return item;
        }
        #endregion
    }
}
