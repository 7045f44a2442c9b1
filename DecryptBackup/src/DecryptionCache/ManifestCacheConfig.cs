/*
 * Caches the key bags and passwords of encrypted backups on disk under the user's application-data
 * folder. Each entry is keyed by the MD5 of a backup's Manifest.plist and of its Manifest.db (or
 * Manifest.mbdb), so a backup whose manifests are unchanged can reuse its stored key. One lazily
 * created instance loads the saved entries at start and drops any whose manifest database has
 * changed. It keeps the rest in memory with the password decrypted through DPAPI. SetKeyBag writes
 * entries; GetKeyBag and IsNeedReCheckPassword match both hashes against that list. It also reads
 * compressed record lists back on the thread pool and holds an in-memory object cache keyed by the
 * database hash.
 */
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using SevenZip;
using System.Diagnostics;
using DecryptBackup.Model;
namespace DecryptBackup.DecryptionCache
{
    /// <summary>
    /// 密钥文件管理类
    /// 1、文件中保存有 备份的密码(DPAPI 加密)、Manifest.plist的MD5、Manifest.db的MD5、加密密钥文件的名称
    ///     根据Manifest文件的MD5和备份的原始密码可以更新key文件中的密钥到指定文件夹
    ///     如果Manifest文件发生改变，导致MD5发生变化，那么现有的文件无效。需要重新获取备份的密码
    /// </summary>
    public class ManifestCacheConfig
    {
        private string _configKeyBagSaveFolder = "";
        private string _configManifestRecordSaveFolder = "";
        private string _dataSaveFolder = "Data";
        /// <summary>
        /// The single instance, created on the first GetInstance call.
        /// </summary>
        private static ManifestCacheConfig _cacheConfig;
        private static readonly object _lockInstance = new object();
        /// <summary>
        /// Creation and InitConfig both run inside the lock, so concurrent first callers get one
        /// instance, and only the first caller pays for the disk reads.
        /// </summary>
        public static ManifestCacheConfig GetInstance()
        {
            lock (_lockInstance)
            {
                if (_cacheConfig == null)
                {
                    _cacheConfig = new ManifestCacheConfig();
                    _cacheConfig.InitConfig();
                }
                return _cacheConfig;
            }
        }

        /// <summary>
        /// Entries loaded from the Keys folder or added by SetKeyBag; BackupPassword holds
        /// plaintext here, so password comparisons are plain string equality.
        /// </summary>
        private List<SecretkeyModel> _keyList = new List<SecretkeyModel>();

        /// <summary>
        /// Record entries, looked up by the MD5 of the manifest database in GetManifestRecord.
        /// </summary>
        private List<ManifestDataBaseRecordModel> _recordList = new List<ManifestDataBaseRecordModel>();

        /// <summary>
        /// Maps the MD5 of a manifest database to an arbitrary caller-supplied object; it lives
        /// only in memory and is not written to disk.
        /// </summary>
        private Dictionary<string, object> descryptionCache = new Dictionary<string, object>();

        #region 基础方法
        private object _lockReadConfig = new object();
        /// <summary>
        /// Both folders sit under the same common folder: Keys holds entry files plus a Data
        /// subfolder of key bags, and Records holds the record data.
        /// </summary>
        private void InitConfig()
        {
            string commonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calriVio", "BackupDecryption");
            _configKeyBagSaveFolder = Path.Combine(commonFolder, "Keys");
            _configManifestRecordSaveFolder = Path.Combine(commonFolder, "Records");
            //创建保存的文件夹
            Directory.CreateDirectory(_configKeyBagSaveFolder);
            Directory.CreateDirectory(_configManifestRecordSaveFolder);
            // A failed read is only traced, so the instance is still returned with whatever
            // entries were loaded before the exception.
            try
            {
                ReadKeyBagConfig();
                ReadManifestRecordConfig();
            }
            catch (Exception ex)
            {
                Trace.TraceError("read config fialed: " + ex.Message);
            }
        }

        #region 解密密钥
        /// <summary>
        /// Directory.GetFiles is not recursive, so only the entry files directly in Keys are read;
        /// the key-bag files in the Data subfolder are not.
        /// </summary>
        private void ReadKeyBagConfig()
        {
            lock (_lockReadConfig)
            {
                var files = Directory.GetFiles(_configKeyBagSaveFolder);
                if (files != null)
                    foreach (var item in files)
                    {
                        var data = DeserializeData<SecretkeyModel>(item);
                        // A file that fails to deserialize yields null and is left on disk
                        // untouched.
                        if (data != null)
                        {
                            bool isDelete = false;
                            // An entry is kept only when its manifest database still exists and
                            // its current MD5 equals the saved one; despite the variable name,
                            // true here means keep.
                            if (!string.IsNullOrEmpty(data.ManifestPath) && File.Exists(data.ManifestPath))
                            {
                                isDelete = data.ManifestDataBaseMD5 == GetFileMD5(data.ManifestPath);
                            }
                            if (!isDelete)
                            {
                                // For a stale entry, both the entry file and its key-bag file
                                // under Data are removed.
                                File.Delete(item);
                                var bagPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, data.KeyBagName);
                                if (File.Exists(bagPath))
                                    File.Delete(bagPath);
                            }
                            else
                            {
                                // The entry file's name is recorded so later saves know the entry
                                // is already on disk; the password is turned back to plaintext for
                                // in-memory matching.
                                data.FileName = Path.GetFileName(item);
                                data.BackupPassword = UnprotectPassword(data.BackupPassword);
                                _keyList.Add(data);

                            }
                        }
                    }
            }
        }

        //保存备份的密钥，如果配置不存在则新增，如果密钥文件不存在则重新保存（保存失败时可以重试）
        public void SetKeyBag(string backupPath, string password, byte[] keyBag, object descrypt)
        {
            lock (_lockReadConfig)
            {
                // Missing input or a missing Manifest.plist makes the call a silent no-op.
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password) || keyBag == null)
                    return;
                var manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                    return;
                SecretkeyModel saveModel = new SecretkeyModel();
                saveModel.BackupPassword = password;
                saveModel.ManifestMD5 = GetFileMD5(manifestPath);
                // Removes every "\DBTemp" or "/DBTemp" segment: for example, "C:\b\DBTemp" becomes
                // "C:\b". The plist hash above still comes from the unstripped path.
                var backupManifestPath = backupPath.Replace(@"\DBTemp", "").Replace("/DBTemp", "");
                manifestPath = GetBackupManifestPath(backupManifestPath);
                if (!File.Exists(manifestPath))
                    return;
                saveModel.ManifestPath = manifestPath;
                saveModel.ManifestDataBaseMD5 = GetFileMD5(manifestPath);
                // An existing entry with both hashes equal is reused, so a repeat call for the
                // same backup doesn't add a second entry.
                var oldModel = _keyList.FirstOrDefault(p => p.ManifestMD5 == saveModel.ManifestMD5 && p.ManifestDataBaseMD5 == saveModel.ManifestDataBaseMD5);
                if (oldModel != null)
                    saveModel = oldModel;
                string saveFilePath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder);
                Directory.CreateDirectory(saveFilePath);
                var fileSavePath = Path.Combine(saveFilePath, Guid.NewGuid().ToString("N"));
                // With no KeyBagName the short-circuit keeps the fresh GUID path. Otherwise
                // fileSavePath is reassigned to the existing name and the key bag is rewritten
                // only if that file is missing. A reused entry whose file exists is left as is.
                if (string.IsNullOrEmpty(saveModel.KeyBagName) || !File.Exists(fileSavePath = Path.Combine(saveFilePath, saveModel.KeyBagName)))
                {
                    if (SerializeData(keyBag, fileSavePath))
                    {
                        saveModel.KeyBagName = Path.GetFileName(fileSavePath);
                        // Only a new entry has no FileName; a reused one just gets its key-bag
                        // file rewritten.
                        if (string.IsNullOrEmpty(saveModel.FileName))
                        {
                            saveModel.FileName = Guid.NewGuid().ToString("N");
                            // 密码加密后写入文件, 内存中保留明文用于比对
                            saveModel.BackupPassword = ProtectPassword(password);
                            // The entry file holds the DPAPI-protected password, and the next line
                            // restores plaintext in memory. The entry joins _keyList only if that
                            // write succeeded, so a failed save can be retried by calling again.
                            var isSaved = SerializeData(saveModel, Path.Combine(_configKeyBagSaveFolder, saveModel.FileName));
                            saveModel.BackupPassword = password;
                            if (isSaved)
                            {
                                saveModel.KeyBag = keyBag;
                                _keyList.Add(saveModel);
                            }
                        }
                    }
                }
            }
        }

        //获取备份的解密文件
        public byte[] GetKeyBag(string backupPath, string password)
        {
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password))
                    return null;
                var manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                    return null;
                string plistMD5 = GetFileMD5(manifestPath);
                manifestPath = GetBackupManifestPath(backupPath);
                if (!File.Exists(manifestPath))
                    return null;
                string dataBaseMD5 = GetFileMD5(manifestPath);
                // All three must match: both hashes and the plaintext password. A wrong password
                // returns null just like an unknown backup.
                var data = _keyList.FirstOrDefault(p => p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5 && p.BackupPassword == password);
                if (data == null)
                    return null;
                // The key bag is loaded lazily from the Data folder. If that file is missing,
                // DeserializeData returns null, so null is returned and the load is tried again on
                // the next call.
                if (data.KeyBag == null)
                {
                    var keyBagPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, data.KeyBagName);
                    data.KeyBag = DeserializeData<byte[]>(keyBagPath);
                }
                return data.KeyBag;
            }
        }
        //是否需要重新验证备份的密码是否正确
        //isMatch 是否匹配  如果isMatch为true，那么有可能是因为Manifest.plist文件变了或者Manifest.db文件变了;如果为false 那么有可能是未验证过备份密码
        public bool IsNeedReCheckPassword(string backupPath, string password, ref bool isMatch)
        {
            // The result stays true unless an entry with both hashes is found. isMatch is written
            // only in that case, so on true the caller's value is left unchanged.
            bool isNeedReCheck = true;
            lock (_lockReadConfig)
            {
                if (!string.IsNullOrEmpty(backupPath) && !string.IsNullOrEmpty(password))
                {
                    string manifestPath = Path.Combine(backupPath, "Manifest.plist");
                    if (File.Exists(manifestPath))
                    {
                        string plistMD5 = GetFileMD5(manifestPath);
                        manifestPath = GetBackupManifestPath(backupPath);
                        if (File.Exists(manifestPath))
                        {
                            string dataBaseMD5 = GetFileMD5(manifestPath);
                            var data = _keyList.FirstOrDefault(p => p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5);
                            if (data != null)
                            {
                                isNeedReCheck = false;
                                isMatch = data.BackupPassword == password;
                            }
                        }
                    }
                }
            }
            return isNeedReCheck;
        }

        #endregion

        #region 搜索记录
        private List<object> recordList = new List<object>();

        private void ReadManifestRecordConfig()
        {

        }
        Semaphore _semaphore = new Semaphore(10, 10);
        public void SetManifestRecord(string manifestPath, List<object> record)
        {

        }
        /// <summary>
        /// The state is a (model, records, folder) tuple; writedCount is raised after RecordData
        /// returns, whether or not the write succeeded.
        /// </summary>
        private void RecordDataNew(object state)
        {
            var m = ((ManifestDataBaseRecordModel, List<object>, string))state;
            RecordData(m.Item1, m.Item2, m.Item3);
            m.Item1.writedCount++;
        }
        /// <summary>
        /// Writes records to a GUID-named file, compresses it to "&lt;guid&gt;.7z" in the same
        /// folder, and appends the archive name to the model's list under its lock. Errors are only
        /// traced.
        /// </summary>
        private void RecordData(ManifestDataBaseRecordModel model, List<object> records, string recordSaveFolder)
        {
            try
            {
                string saveFileName = Guid.NewGuid().ToString("N");
                string saveFilePath = Path.Combine(recordSaveFolder, saveFileName);
                if (SerializeData(records, saveFilePath))
                {
                    string sourceFileName = saveFileName;
                    saveFileName = sourceFileName + ".7z";
                    // Replace swaps the 32-character GUID for "<guid>.7z" in the full path;
                    // CompressFile then deletes the uncompressed file.
                    CompressFile(saveFilePath, saveFilePath.Replace(sourceFileName, saveFileName));
                    lock (model.lockRecordList)
                    {
                        if (model.ManifestDataBaseRecordList == null)
                            model.ManifestDataBaseRecordList = new List<string>();
                        model.ManifestDataBaseRecordList.Add(saveFileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("record manifest error: " + ex.Message);
            }
        }

        /// <summary>
        /// Deletes each listed archive from Records/Data/&lt;record name&gt;/ and then empties the
        /// list, so the model no longer points at removed files.
        /// </summary>
        private void DeleteRecordData(ManifestDataBaseRecordModel model)
        {
            if (model.ManifestDataBaseRecordList != null)
            {
                foreach (var item in model.ManifestDataBaseRecordList)
                {
                    var path = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, model.ManifestDataBaseRecordName, item);
                    DeleteFiles(path);
                }
                model.ManifestDataBaseRecordList.Clear();
            }
        }
        public List<object> GetManifestRecord(string manifestOrFolderPath)
        {
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(manifestOrFolderPath))
                    return null;
                // Accepts either a file path or a folder path; anything that exists as neither
                // returns null.
                if (!File.Exists(manifestOrFolderPath) && !Directory.Exists(manifestOrFolderPath))
                    return null;
                //文件只是个过渡，将路径更换为文件夹路径
                manifestOrFolderPath = manifestOrFolderPath.Replace(@"\DBTemp", "").Replace("/DBTemp", "");
                //文件名不是数据库文件，所以认为是folder路径
                var folderPath = manifestOrFolderPath;
                // A file path is replaced by its parent folder before the manifest database is
                // looked for.
                if (File.Exists(manifestOrFolderPath))
                {
                    folderPath = Directory.GetParent(manifestOrFolderPath).FullName;
                }
                var manifestPath = GetBackupManifestPath(folderPath);
                if (File.Exists(manifestPath))
                {
                    manifestOrFolderPath = Directory.GetParent(manifestPath).FullName;
                }
                manifestPath = GetBackupManifestPath(manifestOrFolderPath);
                if (!File.Exists(manifestPath))
                    return null;
                string plistMD5 = GetFileMD5(manifestPath);
                // Despite its name, plistMD5 holds the MD5 of the manifest database, and entries
                // are matched on that hash alone.
                var data = _recordList.FirstOrDefault(p => p.ManifestDataBaseMD5 == plistMD5);
                if (data == null)
                    return null;
                // The worker threads below lock on this object, so it must exist before any of
                // them are queued.
                if (data.lockRecordList == null)
                    data.lockRecordList = new object();
                //数据没有反序列化到数据资源模型中
                if (data.ManifestDataBaseRecord == null || data.ManifestDataBaseRecord.Count == 0)
                {
                    string path = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, data.ManifestDataBaseRecordName);
                    //如果项目数量不一致
                    bool isNotMatch = false;
                    //删除异常的路径,检测是否有丢失文件
                    if (data.ManifestDataBaseRecordList != null)
                        foreach (var item in data.ManifestDataBaseRecordList)
                        {
                            if (!File.Exists(Path.Combine(path, item)))
                            {
                                isNotMatch = true; break;
                            }
                        }
                    // If any listed archive is missing, the whole folder is removed. Nothing is
                    // then loaded, and the count check below drops the entry.
                    if (isNotMatch)
                    {
                        DeleteFiles(path);
                    }
                    //从缓存中读取
                    if (Directory.Exists(path) && data.ManifestDataBaseRecordList != null)
                    {
                        foreach (var item in data.ManifestDataBaseRecordList)
                        {
                            // One thread-pool item is queued per archive. Each one merges its
                            // records into the model under lockRecordList.
                            ThreadPool.QueueUserWorkItem(ReadManifestRecordNew, (data, item, path));
                        }
                        // Polls once a second until every queued item has raised readedCount. This
                        // relies on ReadManifestRecord catching its own exceptions, so each item
                        // always increments.
                        while (true)
                        {
                            if (data.ManifestDataBaseRecordList.Count == data.readedCount)
                                break;
                            System.Threading.Thread.Sleep(1000);
                        }
                    }
                }
                // The loaded total must equal RecordsCount exactly. For example, 3 archives
                // yielding 950 items against a stored 1000 delete the entry file and data folder
                // and drop the entry.
                if (data.ManifestDataBaseRecord == null || data.ManifestDataBaseRecord.Count != data.RecordsCount)
                {
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, data.FileName));
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, data.ManifestDataBaseRecordName));
                    _recordList.Remove(data);
                    return null;
                }
                // Callers get a new list, so changes to it do not reach the cached records.
                List<object> getRecords = new List<object>();
                getRecords.AddRange(data.ManifestDataBaseRecord);
                getRecords.FindAll(p => p == null);
                return getRecords;
            }
        }
        //多线程读取列表
        private void ReadManifestRecordNew(object state)
        {
            var m = ((ManifestDataBaseRecordModel, string, string))state;
            ReadManifestRecord(m.Item1, m.Item2, m.Item3);
            // Interlocked is used because several pool threads raise the same counter at once.
            Interlocked.Increment(ref m.Item1.readedCount);
        }
        private void ReadManifestRecord(ManifestDataBaseRecordModel model, string fileName, string folderPath)
        {
            try
            {
                string filePath = Path.Combine(folderPath, fileName);
                if (File.Exists(filePath))
                {
                    string newPath = filePath;
                    // For "abc.7z" this gives the path ending in "abc", the name of the file
                    // stored inside the archive.
                    filePath = Path.ChangeExtension(filePath, null);
                    // ExtractFile first deletes any leftover "abc", so the check below only finds
                    // a file this extraction produced.
                    ExtractFile(newPath, folderPath);
                    if (File.Exists(filePath))
                    {

                        var records = DeserializeData<List<object>>(filePath);
                        // The extracted file is deleted only when it held records; null items are
                        // filtered out before merging.
                        if (records != null && records.Count > 0)
                        {
                            DeleteFiles(filePath);
                            lock (model.lockRecordList)
                            {
                                if (model.ManifestDataBaseRecord == null) model.ManifestDataBaseRecord = new List<Object>();
                                model.ManifestDataBaseRecord.AddRange(records.Where(p => p != null));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("read manifest error: " + ex.Message);
            }
        }


        #region 基础方法
        /// <summary>
        /// A folder maps to its Manifest.db, or to Manifest.mbdb when Manifest.db is absent; any
        /// other input is returned unchanged for the caller's File.Exists check.
        /// </summary>
        private string GetBackupManifestPath(string foledr)
        {
            string path = foledr;
            if (Directory.Exists(foledr))
            {
                path = Path.Combine(foledr, "Manifest.db");
                if (!File.Exists(path))
                    path = Path.Combine(foledr, "Manifest.mbdb");
            }
            return path;
        }
        //删除文件夹和文件
        private void DeleteFiles(string filePath)
        {
            try
            {
                if (Directory.Exists(filePath))
                {
                    foreach (var item in Directory.GetFiles(filePath))
                    {
                        DeleteFiles(item);
                    }
                    Directory.Delete(filePath);
                }
                else if (File.Exists(filePath))
                    File.Delete(filePath);
            }
            catch (Exception) { }
        }
        private bool SerializeData(object data, string savePath)
        {
            bool result = false;
            try
            {
                // An existing target is removed first because FileMode.CreateNew throws if the
                // file exists.
                if (File.Exists(savePath))
                    File.Delete(savePath);
                BinaryFormatter binaryFormatter = new BinaryFormatter();
                using (FileStream stream = new FileStream(savePath, FileMode.CreateNew))
                {
                    binaryFormatter.Serialize(stream, data);
                }
                result = true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("SerializeData data<" + data.GetType().FullName + "> failed: " + ex.Message);
            }
            return result;
        }
        //反序列化模型
        private T DeserializeData<T>(string savePath)
        {
            if (File.Exists(savePath))
            {
                try
                {
                    object data = null;
                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                    using (FileStream stream = new FileStream(savePath, FileMode.Open))
                    {
                        data = binaryFormatter.Deserialize(stream);
                    }
                    return (T)data;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("DeserializeData data<" + savePath + "> failed: " + ex.Message);
                }
            }
            return default(T);
        }

        /// <summary>
        /// Uses LZMA at the fast level and deletes the source after archiving. Exceptions reach the
        /// caller, so RecordData's catch handles them.
        /// </summary>
        private void CompressFile(string sourcePath, string savePath)
        {
            SevenZipCompressor compress = new SevenZipCompressor();
            compress.CompressionMethod = SevenZip.CompressionMethod.Lzma;
            compress.CompressionLevel = SevenZip.CompressionLevel.Fast;
            compress.CompressFiles(savePath, new string[] { sourcePath });
            DeleteFiles(sourcePath);
        }

        private void ExtractFile(string sourcePath, string savePath)
        {
            try
            {
                DeleteFiles(Path.ChangeExtension(sourcePath, null));
                using (SevenZipExtractor extracter = new SevenZipExtractor(sourcePath))
                {
                    extracter.ExtractArchive(savePath);
                }
            }
            catch (Exception)
            {

            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The key is the MD5 of the manifest database, found after DBTemp is stripped. An empty
        /// hash, from an unreadable file, stores nothing, and a second call for the same hash
        /// replaces the first object.
        /// </summary>
        public void SetDescryption(string folderPath, object descrpty)
        {
            if (descrpty == null)
                return;
            var manifestPath = GetBackupManifestPath(folderPath.Replace(@"\DBTemp", "").Replace("/DBTemp", ""));
            if (!File.Exists(manifestPath))
                return;
            string manifestMd5 = GetFileMD5(manifestPath);
            if (!string.IsNullOrEmpty(manifestMd5))
            {
                if (!descryptionCache.ContainsKey(manifestMd5))
                {
                    descryptionCache.Add(manifestMd5, descrpty);
                }
                else
                {
                    descryptionCache[manifestMd5] = descrpty;
                }
            }
        }
        /// <summary>
        /// Returns null when the manifest database is missing or nothing was stored for its hash.
        /// </summary>
        public object GetDescryption(string folderPath)
        {
            object descrpty = null;
            var manifestPath = GetBackupManifestPath(folderPath.Replace(@"\DBTemp", "").Replace("/DBTemp", ""));
            if (File.Exists(manifestPath))
            {
                string manifestMd5 = GetFileMD5(manifestPath);
                if (!string.IsNullOrEmpty(manifestMd5) && descryptionCache.ContainsKey(manifestMd5))
                {
                    descrpty = descryptionCache[manifestMd5];
                }
            }
            return descrpty;
        }
        #endregion

        #region 与读取备份文件夹相关基础方法
        /// <summary>
        /// Matches on the database hash alone. It returns "" when no manifest database is found and
        /// null when no entry matches.
        /// </summary>
        public static string GetBackupPassword(string backupFolder)
        {
            string pwd = "";
            var manifestPath = GetInstance().GetBackupManifestPath(backupFolder);
            if (File.Exists(manifestPath))
            {
                var plistMD5 = GetFileMD5(manifestPath);
                pwd = GetInstance()._keyList.FirstOrDefault(p => p.ManifestDataBaseMD5 == plistMD5)?.BackupPassword;
            }
            return pwd;
        }
        public static bool MatchBackupPathPassword(string backupFolder, string password)
        {
            // An empty password never matches, so a null or "" lookup result counts as no match.
            return !string.IsNullOrEmpty(password) && password == GetBackupPassword(backupFolder);
        }
        #endregion

        #region 基础方法
        /// <summary>
        /// Returns uppercase hex, two digits per byte: byte 0x0A formats as "A" and pads to "0A",
        /// so 16 bytes give 32 characters. It returns "" for a missing file or a read error.
        /// </summary>
        private static string GetFileMD5(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (FileStream fs = new FileStream(filePath, System.IO.FileMode.Open, System.IO.FileAccess.Read, FileShare.Read))
                    {
                        MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                        byte[] buff = md5.ComputeHash(fs);
                        string result = "";
                        for (int i = 0; i < buff.Length; i++)
                        {
                            result += buff[i].ToString("X").PadLeft(2, '0');
                        }
                        return result.ToUpper();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("get file<" + filePath + "> md5 failed: " + ex.Message);
            }
            return "";
        }

        //备份密码以 DPAPI(当前用户)加密后保存
        private static string ProtectPassword(string password)
        {
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        //解密保存的备份密码; 早期版本保存的明文密码无法解密, 原样使用
        private static string UnprotectPassword(string password)
        {
            try
            {
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return password;
            }
        }
        #endregion
    }
}
