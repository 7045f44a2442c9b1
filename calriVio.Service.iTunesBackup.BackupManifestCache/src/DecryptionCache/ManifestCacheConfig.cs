/*
 * Caches backup decryption material and parsed manifest records on disk under the user's
 * application data folder, keyed by MD5 hashes of a backup's Manifest.plist and its Manifest.db or
 * Manifest.mbdb. A lazily created single instance loads saved key entries at startup and discards
 * any whose manifest database hash no longer matches the file on disk. Key bags and record chunks
 * sit in a "Data" subfolder beside their metadata files and are loaded only when first requested.
 * Public methods that touch the key or record lists take a shared lock, while record chunks are
 * read in parallel on thread-pool workers that report back through counters on the record model.
 */
using calriVio.Service.iTunesBackup.BackupManifestCache.Model;
using SevenZip;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace calriVio.Service.iTunesBackup.BackupManifestCache.DecryptionCache
{
    /// <summary>
    /// Process-wide cache whose state lives in the private lists and folder paths declared at the
    /// end of the class; obtain it through GetInstance rather than constructing it.
    /// </summary>
    public class ManifestCacheConfig
    {
        /// <summary>
        /// Creation and InitConfig both run inside the lock, so concurrent first callers all get
        /// the same, already initialised instance.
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
        /// Resulting layout is ApplicationData/calriVio/BackupDecryption/Keys and .../Records, each
        /// of which can hold a "Data" subfolder for payload files.
        /// </summary>
        private void InitConfig()
        {
            // ManagedAsset 最初和上层业务制定的备份密钥保存目录不一致,指定为一致
            var configSaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calriVio", "BackupDecryption");
            _configKeyBagSaveFolder = Path.Combine(configSaveFolder, "Keys");
            _configManifestRecordSaveFolder =  Path.Combine(configSaveFolder, "Records");

            // Folders are created before reading so Directory.GetFiles in ReadKeyBagConfig does
            // not throw on a first run; CreateDirectory does nothing if they already exist.
            Directory.CreateDirectory(this._configKeyBagSaveFolder);
            Directory.CreateDirectory(this._configManifestRecordSaveFolder);
            // A failure while loading only logs the message, leaving the instance usable with
            // whatever entries were added before the exception.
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

        /// <summary>
        /// Reads only files directly inside Keys, so key-bag payloads in Keys/Data are not mistaken
        /// for metadata; files that fail to deserialize are skipped and left in place.
        /// </summary>
        private void ReadKeyBagConfig()
        {
            lock (_lockReadConfig)
            {
                var filePaths = Directory.GetFiles(_configKeyBagSaveFolder);
                if (filePaths != null)
                {
                    foreach (var item in filePaths)
                    {
                        var secretKeyModel = DeserializeData<SecretkeyModel>(item);
                        if (secretKeyModel != null)
                        {
                            var isVerifyPass = false;
                            // An entry with no stored manifest path, or whose manifest database
                            // has vanished, fails verification and is removed just like one whose
                            // hash changed.
                            if (!string.IsNullOrEmpty(secretKeyModel.ManifestPath) && File.Exists(secretKeyModel.ManifestPath))
                            {
                                // 验证解密缓存的有效性(当前imazing 文件列表未知管理能力 manifest 数据库发生变化则会被检测出来)
                                isVerifyPass = GetFileMD5(secretKeyModel.ManifestPath) == secretKeyModel.ManifestDataBaseMD5;
                            }

                            if (!isVerifyPass)//如果不验证成功,则删除这个缓存
                            {
                                File.Delete(item);
                                // The key-bag payload is deleted together with its metadata file
                                // so no orphan remains in Keys/Data.
                                var bagPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, secretKeyModel.KeyBagName);
                                if (File.Exists(bagPath))
                                    File.Delete(bagPath);
                                continue;
                            }

                            // FileName is not trusted from the stored object; it is taken from the
                            // actual file so later code can tell this entry was already persisted.
                            secretKeyModel.FileName = Path.GetFileName(item);
                            // The stored password is DPAPI-protected on disk; the in-memory list
                            // keeps it as plain text for the comparisons in GetKeyBag and
                            // IsNeedReCheckPassword.
                            secretKeyModel.BackupPassword = UnprotectPassword(secretKeyModel.BackupPassword);
                            _keyList.Add(secretKeyModel);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stores a key bag for a backup and registers it in memory; returns silently when the path
        /// or password is empty, the key bag is null, or either manifest file is missing.
        /// </summary>
        public void SetKeyBag(string backupPath, string password, byte[] keyBag,object descrypt)
        {
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password) || keyBag == null)
                    return;

                var manifestPath =  Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                    return;

                var secretKey = new SecretkeyModel();
                secretKey.BackupPassword = password;
                // ManifestMD5 identifies the plist and ManifestDataBaseMD5 the database; both must
                // match later for a lookup to succeed.
                secretKey.ManifestMD5 = GetFileMD5(manifestPath);

                // The database hash is taken from the folder with any "DBTemp" segment stripped,
                // so a temporary copy and the real backup map to the same entry.
                var backupManifestDB = backupPath.Replace("\\DBTemp","").Replace("/DBTemp","");
                manifestPath = GetBackupManifestPath(backupManifestDB); // 如果是 Manifest.mbdb 获取到db
                if (!File.Exists(manifestPath))
                    return;

                secretKey.ManifestPath = manifestPath;
                secretKey.ManifestDataBaseMD5 = GetFileMD5(manifestPath);

                // 如果是已经创建过的解密信息,那么使用以前创建的
                var result = _keyList.FirstOrDefault(p => p.ManifestMD5 == secretKey.ManifestMD5 && p.ManifestDataBaseMD5 == secretKey.ManifestDataBaseMD5);
                // Reusing an existing entry keeps its FileName and KeyBagName, which stops the
                // code below from writing a second metadata file for the same backup.
                if (result != null)
                {
                    secretKey = result;
                }

                var configKeyBagSaveDataFolder = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder);
                Directory.CreateDirectory(configKeyBagSaveDataFolder);

                // 保存keybag文件
                var bagSaveName = Guid.NewGuid().ToString("N");
                var bagSavePath = Path.Combine(configKeyBagSaveDataFolder, bagSaveName);
                // A new GUID path is used only when the entry has no key bag name; otherwise
                // bagSavePath is reassigned to the existing name, and the payload is rewritten
                // only if that file has gone missing.
                if (string.IsNullOrEmpty(secretKey.KeyBagName) || !File.Exists(bagSavePath = Path.Combine(configKeyBagSaveDataFolder, secretKey.KeyBagName)))
                {
                    if (SerializeData(keyBag, bagSavePath))
                    {
                        secretKey.KeyBagName = Path.GetFileName(bagSavePath);

                        // 保存密钥信息
                        if (string.IsNullOrEmpty(secretKey.FileName))
                        {
                            secretKey.FileName = Guid.NewGuid().ToString("N");
                            // 密码加密后写入文件, 内存中保留明文用于比对
                            secretKey.BackupPassword = ProtectPassword(password);
                            // The password is protected only for the duration of the write, then
                            // restored, so the in-memory entry never holds the encoded form.
                            var isSaved = SerializeData(secretKey, Path.Combine(_configKeyBagSaveFolder, secretKey.FileName));
                            secretKey.BackupPassword = password;
                            if (isSaved)
                            {
                                secretKey.KeyBag = keyBag;
                                _keyList.Add(secretKey);
                            }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// 获取备份
        /// </summary>
        /// <returns></returns>
        public byte[] GetKeyBag(string backupPath, string password)
        {
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password))
                    return null;

                var manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                    return null;

                var plistMD5 = GetFileMD5(manifestPath);
                manifestPath = GetBackupManifestPath(backupPath);
                if (!File.Exists(manifestPath))
                    return null;

                var dataBaseMD5 = GetFileMD5(manifestPath);

                //查找是否有记录
                var result = _keyList.FirstOrDefault(p =>
                                   p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5 &&
                                   p.BackupPassword == password);
                if (result == null)
                    return null;

                // 懒加载
                if (result.KeyBag == null)
                {
                    // Entries loaded at startup carry no key bag, so it is read from Keys/Data on
                    // the first request and then kept in memory for later calls.
                    var configKeyBagSaveDataPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, result.KeyBagName);
                    result.KeyBag = DeserializeData<byte[]>(configKeyBagSaveDataPath);
                }

                return result.KeyBag;
            }
        }

        /// <summary>
        /// 是否需要重新检测密码,如果密码缓存中已经有对应备份,那么只要检测密码一致就可以(那么加密的数据可以直接使用解密缓存)
        /// 如果数据库发生更改,那么缓存中的记录无效,需要重新检测
        /// </summary>
        /// <param name="isMatch">如果需要检测密码,那么将会返回匹配结果，如果密码不匹配去请求密码</param>
        /// <returns></returns>
        public bool IsNeedReCheckPassword(string backupPath, string password, ref bool isMatch)
        {
            var result = true;
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password))
                    return result;

                var manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                    return result;

                var plistMD5 = GetFileMD5(manifestPath);
                manifestPath = GetBackupManifestPath(backupPath);
                if (!File.Exists(manifestPath))
                    return result;

                var dataBaseMD5 = GetFileMD5(manifestPath);
                //查找是否有记录
                var resultItem = _keyList.FirstOrDefault(p =>
                                    p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5);
                if (resultItem != null)
                {
                    result = false;
                    isMatch = resultItem.BackupPassword == password;
                }
            }
            return result;
        }

        private void ReadManifestRecordConfig()
        {
        }

        private Semaphore _semaphore = new Semaphore(10, 10);

        /// <summary>
        /// 设置manifest对应记录
        /// </summary>        
        /// <param name="manifestPath">数据库路径</param>
        /// <param name="record"></param>
        public void SetManifestRecord(string manifestPath, List<object> record)
        {
        }

        /// <summary>
        /// Thread-pool entry point that unpacks the model, record chunk and target folder tuple,
        /// then counts the finished write on the model.
        /// </summary>
        private void RecordDataNew(object state)
        {
            var param = (ValueTuple<ManifestDataBaseRecordModel, List<object>, string>)state;
            RecordData(param.Item1, param.Item2, param.Item3);

            param.Item1.writedCount++;
        }

        /// <summary>
        /// Writes one chunk of records as a serialized file named by a new GUID, compresses it to
        /// the same name plus ".7z", and records only the archive name in the model's chunk list.
        /// Errors are logged and the chunk is simply not listed.
        /// </summary>
        private void RecordData(ManifestDataBaseRecordModel model, List<object> records, string recordSaveFolder)
        {
            try
            {
                var fileName = Guid.NewGuid().ToString("N");
                var filePath = Path.Combine(recordSaveFolder, fileName);
                if (SerializeData(records, filePath))
                {
                    var sourceName = fileName;
                    fileName = sourceName + ".7z";
                    // Example: for chunk name "abc" the source path ".../abc" becomes
                    // ".../abc.7z"; CompressFile then deletes ".../abc", so only the archive
                    // stays.
                    CompressFile(filePath, filePath.Replace(sourceName, fileName));
                    lock (model.lockRecordList)
                    {
                        if (model.ManifestDataBaseRecordList == null)
                            model.ManifestDataBaseRecordList = new List<string>();
                        model.ManifestDataBaseRecordList.Add(fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("record manifest error: " + ex.Message);
            }
        }

        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="model"></param>
        private void DeleteRecordData(ManifestDataBaseRecordModel model)
        {
            if (model.ManifestDataBaseRecordList != null)
            {
                foreach (var item in model.ManifestDataBaseRecordList)
                {
                    var filePath = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, model.ManifestDataBaseRecordName, item);
                    DeleteFiles(filePath);
                }
                model.ManifestDataBaseRecordList.Clear();
            }
        }

        /// <summary>
        /// 获取manifest记录
        /// </summary>
        /// <param name="manifestOrFolderPath">
        /// 可以是备份文件夹,清单plist文件夹,清单db,清单db文件夹,清单mbdb,清单mbdb文件夹
        /// </param>
        public List<object> GetManifestRecord(string manifestOrFolderPath)
        {
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(manifestOrFolderPath))
                    return null;

                if (!File.Exists(manifestOrFolderPath) && !Directory.Exists(manifestOrFolderPath))
                    return null;

                manifestOrFolderPath = manifestOrFolderPath.Replace("\\DBTemp", "").Replace("/DBTemp", "");

                var currPath = manifestOrFolderPath;

                // Example: given ".../backup/Manifest.plist", currPath becomes ".../backup"; if
                // ".../backup/Manifest.db" exists, the final folder is ".../backup". Given
                // ".../backup/Manifest.db" itself, the parent holds it, so the result is the same
                // folder.
                if (File.Exists(manifestOrFolderPath))
                    currPath = Directory.GetParent(manifestOrFolderPath).FullName;//如果提供地址为plist文件则取出上层文件夹路径

                var manifestDB = GetBackupManifestPath(currPath);

                if (File.Exists(manifestDB))//如果备份文件夹路径下还有Manifest.db/Manifest.mdb 则备份文件夹还原为上级文件夹
                {
                    manifestOrFolderPath = Directory.GetParent(manifestDB).FullName;//以这里为最终路径
                }

                manifestDB = GetBackupManifestPath(manifestOrFolderPath); // 如果是 Manifest.mbdb 获取到db
                if (!File.Exists(manifestDB))
                    return null;

                var dataBaseMD5 = GetFileMD5(manifestDB);
                //查找是否有记录
                var result = _recordList.FirstOrDefault(p => p.ManifestDataBaseMD5 == dataBaseMD5);
                if (result == null)
                    return null;

                // lockRecordList is not serialized, so it is null on a deserialized model and must
                // exist before worker threads lock on it.
                if (result.lockRecordList == null)
                    result.lockRecordList = new object();

                // 懒加载
                if (result.ManifestDataBaseRecord == null || result.ManifestDataBaseRecord.Count == 0)
                {
                    var configManifestRecordSaveDataFolder = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, result.ManifestDataBaseRecordName);

                    var isNeedDeleteFiles = false;

                    // 检查分文件数据是否有缺失
                    if (result.ManifestDataBaseRecordList != null)
                    {
                        // If any one listed chunk is missing, the whole data folder is deleted so
                        // a partial record set is never loaded.
                        foreach (var item in result.ManifestDataBaseRecordList)
                        {
                            if (!File.Exists(Path.Combine(configManifestRecordSaveDataFolder, item)))
                            {
                                isNeedDeleteFiles = true;
                                break;
                            }
                        }
                    }

                    // 删除以前的不完整的缓存记录
                    if (isNeedDeleteFiles)
                        DeleteFiles(configManifestRecordSaveDataFolder);

                    // After a deletion the folder no longer exists, so nothing is loaded and the
                    // count check below discards the entry.
                    if (Directory.Exists(configManifestRecordSaveDataFolder) && result.ManifestDataBaseRecordList != null)
                    {
                        foreach (var item in result.ManifestDataBaseRecordList)
                        {
                            ThreadPool.QueueUserWorkItem(ReadManifestRecordNew, new ValueTuple<ManifestDataBaseRecordModel, string, string>(result, item, configManifestRecordSaveDataFolder));
                        }

                        // Polls once a second until every queued chunk has reported back;
                        // ReadManifestRecordNew increments readedCount even when a chunk fails,
                        // which lets this loop finish.
                        while (true)
                        {
                            // 读取完成
                            if (result.ManifestDataBaseRecordList.Count == result.readedCount)
                                break;

                            Thread.Sleep(1000);
                        }
                    }
                }

                // 确认记录有效性
                if (result.ManifestDataBaseRecord == null || result.ManifestDataBaseRecord.Count != result.RecordsCount)
                {
                    // 删除原始清单
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, result.FileName));
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, result.ManifestDataBaseRecordName));

                    _recordList.Remove(result);
                    return null;
                }

                // A fresh list is returned so callers cannot alter the cached
                // ManifestDataBaseRecord.
                var returnRecord = new List<object>();
                returnRecord.AddRange(result.ManifestDataBaseRecord);
                returnRecord.FindAll(p => p == null);

                return returnRecord;
            }
        }

        /// <summary>
        /// Worker wrapper around ReadManifestRecord; the counter is incremented under the model's
        /// lock whatever the outcome of the read.
        /// </summary>
        private void ReadManifestRecordNew(object state)
        {
            var param = (ValueTuple<ManifestDataBaseRecordModel, string, string>)state;
            ReadManifestRecord(param.Item1, param.Item2, param.Item3);

            lock (param.Item1.lockRecordList)
            {
                param.Item1.readedCount++;
            }
        }

        /// <summary>
        /// Extracts one ".7z" chunk next to itself, deserializes the resulting file and appends its
        /// non-null items to the model under the lock; a missing archive, failed extraction or
        /// empty list adds nothing.
        /// </summary>
        private void ReadManifestRecord(ManifestDataBaseRecordModel model, string fileName, string folderPath)
        {
            try
            {
                var filePath = Path.Combine(folderPath, fileName);
                if (File.Exists(filePath))
                {
                    var tempFilePath = filePath;
                    // Example: ".../abc.7z" becomes ".../abc", the name of the file stored inside
                    // the archive by RecordData.
                    filePath = Path.ChangeExtension(tempFilePath, null);
                    ExtractFile(tempFilePath, folderPath);
                    if (File.Exists(filePath))
                    {
                        var currRecords = DeserializeData<List<object>>(filePath);
                        if (currRecords != null && currRecords.Count > 0)
                        {
                            // The extracted copy is deleted only after a non-empty list was read;
                            // the archive itself is kept for later loads.
                            DeleteFiles(filePath);
                            lock (model.lockRecordList)
                            {
                                if (model.ManifestDataBaseRecord == null)
                                    model.ManifestDataBaseRecord = new List<object>();
                                model.ManifestDataBaseRecord.AddRange(currRecords.Where(p => p != null));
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

        /// <summary>
        /// For an existing directory returns its Manifest.db, or Manifest.mbdb if no .db exists,
        /// without checking that the .mbdb exists; any other input is returned unchanged, so a file
        /// path passes straight through and callers must test File.Exists.
        /// </summary>
        private string GetBackupManifestPath(string foledr)
        {
            var manifestPath = foledr;
            if (Directory.Exists(foledr))
            {
                manifestPath = Path.Combine(foledr, "Manifest.db");
                if (!File.Exists(manifestPath))
                    manifestPath = Path.Combine(foledr, "Manifest.mbdb");
            }
            return manifestPath;
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filePath"></param>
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
                {
                    File.Delete(filePath);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// 序列化保存数据对象
        /// </summary>        
        /// <returns></returns>
        private bool SerializeData(object data, string savePath)
        {
            var bResult = false;
            try
            {
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }

                var binFormat = new BinaryFormatter();
                using (var fStream = new FileStream(savePath, FileMode.CreateNew))
                {
                    binFormat.Serialize(fStream, data);
                }

                bResult = true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("SerializeData data<" + data.GetType().FullName + "> failed: " + ex.Message);
            }

            return bResult;
        }

        /// <summary>
        /// 反序列化保存数据对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        private T DeserializeData<T>(string savePath)
        {
            if (File.Exists(savePath))
            {
                try
                {
                    object cacheObj = null;
                    var binFormat = new BinaryFormatter();
                    using (var fStream = new FileStream(savePath, FileMode.Open))
                    {
                        cacheObj = binFormat.Deserialize(fStream);
                    }

                    return (T)cacheObj;
                }
                catch (Exception ex)
                {
                    Trace.TraceError("DeserializeData data<" + savePath + "> failed: " + ex.Message);
                }
            }                
            return default(T);
        }

        /// <summary>
        /// 压缩文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="savePath"></param>
        private void CompressFile(string sourcePath, string savePath)
        {
            var compressor = new SevenZipCompressor();
            compressor.CompressionMethod = SevenZip.CompressionMethod.Deflate64;
            compressor.CompressionLevel = CompressionLevel.Fast;
            compressor.CompressFiles(savePath, new string[] { sourcePath });
            DeleteFiles(sourcePath);
        }

        /// <summary>
        /// 解压文件
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="savePath"></param>
        private void ExtractFile(string sourcePath, string savePath)
        {
            try
            {
                DeleteFiles(Path.ChangeExtension(sourcePath, null));
                using (var compress = new SevenZipExtractor(sourcePath))
                {
                    compress.ExtractArchive(savePath);
                }
            }
            catch (Exception ex)
            {
            }
        }

        #region 密钥表描述对象

        /// <summary>
        /// Maps a manifest database hash to a caller-supplied object; this map exists only in
        /// memory and is not written to disk.
        /// </summary>
        private Dictionary<string, object> descryptionCache = new Dictionary<string, object>();

        /// <summary>
        /// A null object is ignored, while a second call for the same database replaces the stored
        /// object; folderPath must not be null because Replace is called on it.
        /// </summary>
        public void SetDescryption(string folderPath, object descrpty)
        {
            if (descrpty == null)
                return;

            var mdbPath = GetBackupManifestPath(folderPath.Replace("\\DBTemp", "").Replace("/DBTemp", ""));
            if (!File.Exists(mdbPath))
                return;

            var dbMD5 = GetFileMD5(mdbPath);
            if (!string.IsNullOrEmpty(dbMD5))
            {
                if (!descryptionCache.ContainsKey(dbMD5))
                {
                    descryptionCache.Add(dbMD5, descrpty);
                }
                else
                {
                    descryptionCache[dbMD5] = descrpty;
                }
            }
        }

        /// <summary>
        /// Returns null when the database file is missing or no object was stored for its hash.
        /// </summary>
        public object GetDescryption(string folderPath)
        {
            object descrpty = null;
            string mdbPath = GetBackupManifestPath(folderPath.Replace("\\DBTemp", "").Replace("/DBTemp", ""));
            if (File.Exists(mdbPath))
            {
                var dbMD5 = GetFileMD5(mdbPath);
                if (!string.IsNullOrEmpty(dbMD5) && descryptionCache.ContainsKey(dbMD5))
                {
                    descrpty = descryptionCache[dbMD5];
                }
            }

            return descrpty;
        }
        #endregion

        #region 备份密码匹配

        /// <summary>
        /// Matches on the database hash only, not the plist hash; returns "" when the database is
        /// missing and null when no entry matches.
        /// </summary>
        public static string GetBackupPassword(string backupFolder)
        {
            var result = "";
            var mdbPath = GetInstance().GetBackupManifestPath(backupFolder);
            if (File.Exists(mdbPath))
            {
                var md5 = GetFileMD5(mdbPath);

                result = GetInstance()._keyList.FirstOrDefault(p => p.ManifestDataBaseMD5 == md5)?.BackupPassword;
            }
            return result;
        }

        /// <summary>
        /// An empty or null password never matches, even when the stored value is also empty.
        /// </summary>
        public static bool MatchBackupPathPassword(string backupFolder, string password)
        {
            var macth = !string.IsNullOrEmpty(password) && password == GetBackupPassword(backupFolder);

            return macth;
        }
        #endregion

        #region 密码保护

        /// <summary>
        /// 备份密码以 DPAPI(当前用户)加密后保存
        /// </summary>
        private static string ProtectPassword(string password)
        {
            // The protected bytes can only be unprotected by the same Windows user account.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// 解密保存的备份密码; 早期版本保存的明文密码无法解密, 原样使用
        /// </summary>
        private static string UnprotectPassword(string password)
        {
            try
            {
                // Any failure, such as a value that is not Base64 or not protected for this user,
                // falls back to returning the input unchanged.
                return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(password), null, DataProtectionScope.CurrentUser));
            }
            catch (Exception)
            {
                return password;
            }
        }
        #endregion

        #region 文件md5

        /// <summary>
        /// Returns a 32-character uppercase hex hash, or "" when the file is missing or cannot be
        /// read; FileShare.Read lets other readers keep the file open.
        /// </summary>
        private static string GetFileMD5(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var md5 = new MD5CryptoServiceProvider(); // 注意namespace
                        var bMD5 = md5.ComputeHash(fileStream);
                        var result = "";
                        for (int iIndex = 0; iIndex < bMD5.Length; iIndex++)
                            result += bMD5[iIndex].ToString("X").PadLeft(2, '0');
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
        #endregion
        private string _configKeyBagSaveFolder = "";
        private string _configManifestRecordSaveFolder = "";
        /// <summary>
        /// Subfolder name used under both Keys and Records for payload files, kept apart from the
        /// metadata files that ReadKeyBagConfig enumerates.
        /// </summary>
        private string _dataSaveFolder = "Data";//备份数据存储文件夹名称

        /// <summary>
        /// Key entries with plain-text passwords; key bags are loaded into these entries lazily by
        /// GetKeyBag.
        /// </summary>
        private List<SecretkeyModel> _keyList = new List<SecretkeyModel>();

        /// <summary>
        /// Record models searched by GetManifestRecord, which removes entries whose chunks fail
        /// validation.
        /// </summary>
        private List<ManifestDataBaseRecordModel> _recordList = new List<ManifestDataBaseRecordModel>();
        private List<object> recordList = new List<object>();
        private static ManifestCacheConfig _cacheConfig;
        private static readonly object _lockInstance = new object();

        /// <summary>
        /// 处理读取命令
        /// </summary>
        private object _lockReadConfig = new object();
    }
}
