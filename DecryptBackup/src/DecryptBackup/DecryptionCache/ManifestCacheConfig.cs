/*
 * Keeps a disk cache, under the user's roaming application data folder, of iOS backup key bags,
 * saved backup passwords and manifest database record lists, so that a backup seen before can be
 * reopened without rebuilding them. Each entry is found by the MD5 of Manifest.plist and/or of the
 * resolved Manifest.db or Manifest.mbdb file. The first GetInstance call runs InitConfig, which
 * loads saved entries and deletes those whose database file has changed or gone. SetManifestRecord
 * splits records into 1000-item pages that thread pool workers serialize and compress to 7z files,
 * and GetManifestRecord decodes those pages in parallel; both wait by polling shared counters on
 * the model while holding _lockReadConfig. Decryption objects are kept only in memory, keyed by
 * database hash.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using DecryptBackup.Model;
using System.Threading;
using SevenZip;

namespace DecryptBackup.DecryptionCache
{
    /// <summary>
    /// for cache secret key ,  achieve secret key reusability, 
    /// cache record ManifestDataBase record, accelerate iOS data extraction speed. 
    /// </summary>
    public class ManifestCacheConfig
    {
        #region const data

        /// <summary>
        /// save local path secretkey
        /// </summary>
        private string _configKeyBagSaveFolder = "";

        /// <summary>
        /// save local record 
        /// </summary>
        private string _configManifestRecordSaveFolder = "";

        /// <summary>
        /// save keybag data and record file
        /// </summary>
        private string _dataSaveFolder = "Data";

        /// <summary>
        /// save keybag cache
        /// </summary>
        private List<SecretkeyModel> _keyList = new List<SecretkeyModel>();

        /// <summary>
        /// save record cache
        /// </summary>
        private List<ManifestDataBaseRecordModel> _recordList = new List<ManifestDataBaseRecordModel>();

        /// <summary>
        /// Maps a manifest database MD5 to the object last given to SetDescryption; it is never
        /// written to disk, so it starts empty in each process.
        /// </summary>
        private Dictionary<string, object> descryptionCache = new Dictionary<string, object>();

        /// <summary>
        /// read lock 
        /// </summary>
        private object _lockReadConfig = new object();

        /// <summary>
        /// for read record data
        /// </summary>
        private List<object> recordList = new List<object>();

        /// <summary>
        /// for record read
        /// </summary>
        private Semaphore _semaphore = new Semaphore(10, 10);

        #endregion 

        #region Init 

        /// <summary>
        /// init cache config
        /// </summary>
        private void InitConfig()
        {
            // Keys holds one serialized SecretkeyModel per file plus a Data subfolder with raw key
            // bags; Records holds one serialized ManifestDataBaseRecordModel per file plus
            // Data/<record name> folders holding the 7z pages.
            string cachePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "calriVio", "BackupDecryption");
            _configKeyBagSaveFolder = Path.Combine(cachePath, "Keys");
            _configManifestRecordSaveFolder = Path.Combine(cachePath, "Records");

            // CreateDirectory does nothing when the folder exists; creating both here lets the
            // GetFiles calls in the two read methods run on a first start.
            Directory.CreateDirectory(_configKeyBagSaveFolder);
            Directory.CreateDirectory(_configManifestRecordSaveFolder);

            // On a first start Records/Data does not exist yet, so the GetDirectories call near
            // the end of ReadManifestRecordConfig throws and lands in the catch below, after any
            // record files have already been loaded.
            try
            {
                ReadKeyBagConfig();// read keyBag from local
                ReadManifestRecordConfig(); // read record from local

            }
            catch (Exception ex)
            {
                // If ReadKeyBagConfig throws, ReadManifestRecordConfig never runs; whatever was
                // added to the lists before the exception stays, and GetInstance still returns the
                // instance.
                Trace.TraceError("read config fialed: " + ex.Message); // read local cache error ,ignore it
            }
        }

        /// <summary>
        /// read keyBag from local 
        /// </summary>
        private void ReadKeyBagConfig()
        {
            lock (_lockReadConfig)
            {
                // GetFiles lists only files, so the Data subfolder holding key bags is not read as
                // a descriptor.
                string[] keylist = Directory.GetFiles(_configKeyBagSaveFolder);
                if (keylist != null)
                {
                    foreach (string key in keylist)
                    {
                        // DeserializeData returns null for an unreadable file, and such a file is
                        // neither loaded nor deleted.
                        SecretkeyModel keyModel = DeserializeData<SecretkeyModel>(key);
                        if (keyModel != null)
                        {
                            bool isMatch = false;
                            // An entry survives only if the database file it recorded still exists
                            // and still hashes to the saved value; the Manifest.plist hash is not
                            // rechecked here.
                            if (!string.IsNullOrEmpty(keyModel.ManifestPath) && File.Exists(keyModel.ManifestPath))
                            {
                                isMatch = (GetFileMD5(keyModel.ManifestPath) == keyModel.ManifestDataBaseMD5);
                            }

                            if (!isMatch)
                            {//delete file
                                // Deletes both the descriptor and its key bag file under
                                // Keys/Data, so a changed backup leaves nothing behind that
                                // GetKeyBag could match.
                                File.Delete(key);

                                string saveKeyBagPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, keyModel.KeyBagName);
                                if (File.Exists(saveKeyBagPath))
                                {
                                    File.Delete(saveKeyBagPath);
                                }
                            }
                            else
                            {
                                // FileName is not serialized; restoring it from the file name
                                // tells SetKeyBag that this entry is already on disk and must not
                                // be written again.
                                keyModel.FileName = Path.GetFileName(key);
                                // Passwords are stored base64 and DPAPI-protected; after this line
                                // _keyList holds them in plain text, which GetKeyBag and
                                // IsNeedReCheckPassword compare directly. KeyBag stays null until
                                // GetKeyBag loads it.
                                keyModel.BackupPassword = UnprotectPassword(keyModel.BackupPassword);
                                _keyList.Add(keyModel);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// set keybag
        /// </summary>
        /// <param name="backupPath">backup path</param>
        /// <param name="password">backup password</param>
        /// <param name="keyBag">keyBag</param>
        public void SetKeyBag(string backupPath, string password, byte[] keyBag,object descrypt)
        {

            lock (_lockReadConfig)
            {
                // Empty arguments or a null key bag make the call do nothing, without any error.
                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password) || keyBag == null)
                {
                    return;
                }

                // Manifest.plist must sit directly in backupPath as given, before the DBTemp
                // segment is removed below.
                string manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                {
                    return;
                }
                SecretkeyModel keyModel = new SecretkeyModel();
                keyModel.BackupPassword = password;
                keyModel.ManifestMD5 = GetFileMD5(manifestPath);

                // Every "\DBTemp" or "/DBTemp" is removed, so for "C:\b\abc\DBTemp" the database
                // hash is taken from "C:\b\abc".
                string cryptDBPath = backupPath.Replace("\\DBTemp", "").Replace("/DBTemp", ""); 

                //  get file path
                manifestPath = GetBackupManifestPath(cryptDBPath);
                // GetBackupManifestPath falls back to Manifest.mbdb, or returns a non-folder path
                // unchanged, so existence must be checked again here.
                if (!File.Exists(manifestPath))
                {
                    return;
                }
                keyModel.ManifestPath = manifestPath;
                keyModel.ManifestDataBaseMD5 = GetFileMD5(manifestPath);

                // Matching uses only the two hashes, not the password; a second password for the
                // same backup reuses the existing entry, and the password saved first is kept.
                SecretkeyModel findModel = _keyList.FirstOrDefault(p => { return (p.ManifestMD5 == keyModel.ManifestMD5 && p.ManifestDataBaseMD5 == keyModel.ManifestDataBaseMD5); });
                if (findModel != null)
                {
                    // Reusing the found entry keeps its KeyBagName and FileName, so the code below
                    // writes neither a new key bag file nor a new descriptor for it.
                    keyModel = findModel;
                }

                string saveFolder = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder);
                Directory.CreateDirectory(saveFolder);
                // The GUID path is used only when KeyBagName is empty; otherwise the condition
                // below reassigns saveKeyBagPath to the saved name, and the key bag is rewritten
                // under that name only if its file is missing. An existing file is never
                // overwritten.
                string saveKeyBagPath = Path.Combine(saveFolder, Guid.NewGuid().ToString("N"));
                if (string.IsNullOrEmpty(keyModel.KeyBagName) || !File.Exists(saveKeyBagPath = Path.Combine(saveFolder, keyModel.KeyBagName)))
                { //save Keybag data
                    if (SerializeData(keyBag, saveKeyBagPath))
                    {
                        keyModel.KeyBagName = Path.GetFileName(saveKeyBagPath);

                        // An empty FileName means the descriptor was never written; for an entry
                        // already on disk only the key bag file was restored above.
                        if (string.IsNullOrEmpty(keyModel.FileName))
                        {//info not saved.
                            keyModel.FileName = Guid.NewGuid().ToString("N");
                            // the file keeps the password encrypted, the cache keeps it plain to compare
                            keyModel.BackupPassword = ProtectPassword(password);
                            bool saved = SerializeData(keyModel, Path.Combine(_configKeyBagSaveFolder, keyModel.FileName));
                            keyModel.BackupPassword = password;
                            // If the descriptor write fails the entry is not added to _keyList, so
                            // GetKeyBag will not find this key bag.
                            if (saved)
                            {//add to cache
                                keyModel.KeyBag = keyBag;
                                _keyList.Add(keyModel);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// get keyBag by backup path and password
        /// </summary>
        /// <param name="backupPath">backup path</param>
        /// <param name="password">password</param>
        /// <returns></returns>
        public byte[] GetKeyBag(string backupPath, string password)
        {
            // A hit needs the plist hash, the database hash and the exact password to match; a
            // different password for a cached backup returns null.
            lock (_lockReadConfig)
            {
                string plistMD5;
                string dataBaseMD5;

                if (string.IsNullOrEmpty(backupPath) || string.IsNullOrEmpty(password))
                {
                    return null;
                }

                string manifestPath = Path.Combine(backupPath, "Manifest.plist");
                if (!File.Exists(manifestPath))
                {
                    return null;
                }

                plistMD5 = GetFileMD5(manifestPath);

                // get file backup path
                manifestPath = GetBackupManifestPath(backupPath);
                // Unlike SetKeyBag, backupPath is not stripped of DBTemp here, so the database
                // found must be the same file whose hash was saved.
                if (!File.Exists(manifestPath))
                {
                    return null;
                }
                dataBaseMD5 = GetFileMD5(manifestPath);

                SecretkeyModel findModel = _keyList.FirstOrDefault(p => { return (p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5 && p.BackupPassword == password); });
                if (findModel == null)
                {
                    return null;
                }
                // Key bags of entries loaded at start-up are read on first request; if the file is
                // missing DeserializeData yields null, KeyBag stays null and the next call tries
                // again.
                if (findModel.KeyBag == null)
                {//read keyBag
                    string keyBagPath = Path.Combine(_configKeyBagSaveFolder, _dataSaveFolder, findModel.KeyBagName);
                    findModel.KeyBag = DeserializeData<byte[]>(keyBagPath);
                }

                // Returns the array held in the cache entry itself, so every caller shares the
                // same instance.
                return findModel.KeyBag;
            }
        }

        /// <summary>
        /// Returns false only when an entry with both hashes exists, and then sets isMatch to
        /// whether password equals the saved one; otherwise returns true and leaves isMatch
        /// untouched. Example: saved "abc", call with "abd" gives false and isMatch false.
        /// </summary>
        public bool IsNeedReCheckPassword(string backupPath, string password,ref bool isMatch)
        {
            bool isNeed = true;
            lock (_lockReadConfig)
            {
              
                if (!string.IsNullOrEmpty(backupPath) && !string.IsNullOrEmpty(password))
                {
                    string manifestPath = Path.Combine(backupPath, "Manifest.plist");
                    if (File.Exists(manifestPath))
                    {
                        string dataBaseMD5;
                   
                        string plistMD5 = GetFileMD5(manifestPath);
                        manifestPath = GetBackupManifestPath(backupPath);
                        if (File.Exists(manifestPath))
                        {
                            dataBaseMD5 = GetFileMD5(manifestPath);

                            SecretkeyModel findModel = _keyList.FirstOrDefault(p => { return (p.ManifestMD5 == plistMD5 && p.ManifestDataBaseMD5 == dataBaseMD5); });
                            if(findModel!=null)
                            {
                                isNeed = false;
                                isMatch = (findModel.BackupPassword == password);
                            }
                        }
                    }
                }
            }
            return isNeed;
        }
        #endregion

        #region Init Record

        /// <summary>
        /// read record from local path cache
        /// </summary>
        private void ReadManifestRecordConfig()
        {
            // Runs only from InitConfig, after the key bag entries have been loaded.
            lock (_lockReadConfig)
            {
                string[] recordConfigList = Directory.GetFiles(_configManifestRecordSaveFolder); // get record info list
                if (recordConfigList != null)
                {
                    foreach (string record in recordConfigList)
                    {
                        ManifestDataBaseRecordModel context = DeserializeData<ManifestDataBaseRecordModel>(record);
                        if (context != null)
                        {
                            // lockRecordList is NonSerialized and comes back null, so it is
                            // recreated before any worker can lock on it.
                            context.lockRecordList = new object();
                            bool isMatch = false;
                            if (!string.IsNullOrEmpty(context.ManifestDataBasePath) && File.Exists(context.ManifestDataBasePath))
                            {
                                // Kept only if the database at the saved path still hashes to the
                                // saved MD5; otherwise its descriptor is deleted.
                                isMatch = (GetFileMD5(context.ManifestDataBasePath) == context.ManifestDataBaseMD5);
                            }

                            if (!isMatch)
                            {//delete file
                                DeleteFiles(record);

                                string saveKeyBagPath = Path.Combine(_configKeyBagSaveFolder, context.ManifestDataBaseRecordName);
                                DeleteFiles(saveKeyBagPath);
                            }
                            else
                            {
                                // Restoring FileName lets SetManifestRecord rewrite this same
                                // descriptor instead of creating a second one.
                                context.FileName = Path.GetFileName(record);
                                _recordList.Add(context);
                            }
                        }
                    }
                }
                // Sweeps Records/Data: any page folder not named by a kept record is deleted,
                // which also removes pages of descriptors dropped above.
                string[] deleteList = Directory.GetDirectories(Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder));// get record info and path 
                for(int i=0;i<deleteList.Length;i++)
                {
                    string f = deleteList[i];
                    // f is declared inside the loop, so each lambda compares against its own
                    // folder name.
                    ManifestDataBaseRecordModel findRecord = _recordList.FirstOrDefault(p => { return p.ManifestDataBaseRecordName == Path.GetFileName(f); });
                    if(findRecord==null)
                    {
                        DeleteFiles(f);
                    }
                }
            }
        }

        /// <summary>
        /// save iPhone backup manifest record
        /// </summary>
        /// <param name="manifestPath">manifest path or manifest folder path</param>
        /// <param name="record">manifest record list</param>
        public void SetManifestRecord(string manifestPath, List<object> record)
        {
            // The lock is held through the whole write, including the wait for the worker threads,
            // so concurrent readers and writers block until the pages are on disk.
            lock (_lockReadConfig)
            {
                if (string.IsNullOrEmpty(manifestPath) || record == null)
                {
                    return;
                }
                // manifestPath may be the database file itself or its backup folder; both forms
                // are reduced to a folder below.
                if (!File.Exists(manifestPath) && !Directory.Exists(manifestPath))
                {
                    return;
                }

                manifestPath = manifestPath.Replace("\\DBTemp", "").Replace("/DBTemp", "");

                if (File.Exists(manifestPath))
                {
                    // A file path becomes its folder, e.g. ".../abc/Manifest.db" becomes
                    // ".../abc", and then GetBackupManifestPath picks Manifest.db or Manifest.mbdb
                    // in it.
                    manifestPath = Directory.GetParent(manifestPath).FullName;
                }

                manifestPath = GetBackupManifestPath(manifestPath);
                if (!File.Exists(manifestPath))
                {
                    return;
                }

                ManifestDataBaseRecordModel recordModel = new ManifestDataBaseRecordModel()
                {
                    ManifestDataBaseMD5 = GetFileMD5(manifestPath),
                    ManifestDataBasePath = manifestPath,
                    lockRecordList = new object()
                };

                // Records are matched only by the database hash, so one entry serves every path to
                // an identical database.
                ManifestDataBaseRecordModel findModel = _recordList.FirstOrDefault(p => { return p.ManifestDataBaseMD5 == recordModel.ManifestDataBaseMD5; });
                if (findModel != null)
                {
                    recordModel = findModel;
                    // A different record count discards the saved pages and any decoded records;
                    // an equal count keeps them, since contents are not compared.
                    if (recordModel.RecordsCount != record.Count)
                    {//reset
                        DeleteRecordData(recordModel);
                    }
                }

                // If every listed page file still exists, nothing is rewritten and the call
                // returns early.
                if (recordModel.ManifestDataBaseRecordList != null && recordModel.ManifestDataBaseRecordList.Count > 0)
                {
                    bool haveError = false;
                    string saveRecordFolder = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, recordModel.ManifestDataBaseRecordName);
                    foreach (string r in recordModel.ManifestDataBaseRecordList)
                    {
                        if (!File.Exists(Path.Combine(saveRecordFolder, r)))
                        {
                            haveError = true;
                            break;
                        }
                    }
                    if (!haveError)
                    {
                        return;
                    }
                    // One missing page wipes the whole page folder, and all records are written
                    // again.
                    DeleteFiles(saveRecordFolder);
                    recordModel.ManifestDataBaseRecordList.Clear();
                }

                recordModel.RecordsCount = record.Count;

                if (string.IsNullOrEmpty(recordModel.ManifestDataBaseRecordName))
                {
                    // The folder name is created once and kept across rewrites, so the descriptor
                    // on disk keeps pointing at the same folder.
                    recordModel.ManifestDataBaseRecordName = Guid.NewGuid().ToString("N");
                }
                string recordSaveFolder = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, recordModel.ManifestDataBaseRecordName);
                Directory.CreateDirectory(recordSaveFolder);

                // save Manifest to
                int pageSize = 1000;

                List<object> subRecord = new List<object>();
                // Batches every 1000 items; for 2500 records, batches of 1000, 1000 and 500 are
                // queued and writeCount rises by 3. With no records nothing is queued and the wait
                // below ends at once.
                for (int i = 0; i < record.Count; i++)
                {
                    subRecord.Add(record[i]);

                    pageSize -= 1;
                    if (pageSize == 0 || i == (record.Count - 1))
                    {
                        pageSize = 1000;

                        recordModel.writeCount++;
                        // A separate copy is needed because subRecord is cleared right after
                        // queueing, while the worker reads its list later.
                        List<object> getRecords = new List<object>();
                        subRecord.ForEach(p => {
                            getRecords.Add(p);
                        });
                        // The tuple carries the model, the batch and the target folder to
                        // RecordDataNew on a pool thread.
                        ThreadPool.QueueUserWorkItem(RecordDataNew, (recordModel, getRecords, recordSaveFolder));
                        subRecord.Clear();
                    }
                }

                // Polls each second until every queued batch has reported back; both counters keep
                // growing across calls on the same model, so equality, not zero, marks completion.
                while (true)
                {
                    if (recordModel.writeCount == recordModel.writedCount)
                    {
                        break;
                    }
                    Thread.Sleep(1000);
                }
                // A new entry is written and cached only if its descriptor saves; an existing one
                // is saved again so its updated page list and count persist.
                if (string.IsNullOrEmpty(recordModel.FileName))
                {
                    recordModel.FileName = Guid.NewGuid().ToString("N");
                    if (SerializeData(recordModel, Path.Combine(_configManifestRecordSaveFolder, recordModel.FileName)))
                    {
                        _recordList.Add(recordModel);
                    }
                }
                else
                {
                    SerializeData(recordModel, Path.Combine(_configManifestRecordSaveFolder, recordModel.FileName));
                }
            }

        }

        /// <summary>
        /// Unpacks the state tuple built in SetManifestRecord.
        /// </summary>
        private void RecordDataNew(object state)
        {
            (ManifestDataBaseRecordModel model, List<object> records, string recordSaveFolder) = ((ManifestDataBaseRecordModel model, List<object> records, string recordSaveFolder))state;

            RecordData(model, records, recordSaveFolder);
            // Counts the batch as finished even when RecordData failed, since RecordData catches
            // its own exceptions; without this the wait loop in SetManifestRecord would never end.
            Interlocked.Increment(ref model.writedCount);
        }



        /// <summary>
        /// save manifest data 
        /// </summary>
        /// <param name="model">manifest cache model</param>
        /// <param name="records">manifest records</param>
        /// <param name="recordSaveFolder">record save folder</param>
        private void RecordData(ManifestDataBaseRecordModel model, List<object> records, string recordSaveFolder)
        {
            try
            {
                // Each page gets its own GUID name, so parallel workers never write the same file.
                string saveName = Guid.NewGuid().ToString("N");
                string savePath = Path.Combine(recordSaveFolder, saveName);
                if (SerializeData(records, savePath))
                {
                    string baseName = saveName;
                    // The page is serialized to "<guid>", compressed to "<guid>.7z", and
                    // CompressFile deletes the uncompressed file; only the .7z name is recorded.
                    saveName = baseName + ".7z";

                    CompressFile(savePath, savePath.Replace(baseName, saveName));
                    // Several workers add to the same list at once, so the lock on the model
                    // guards it; pages are listed in the order workers finish, not in batch order.
                    lock (model.lockRecordList)
                    {
                        if (model.ManifestDataBaseRecordList == null)
                        {
                            model.ManifestDataBaseRecordList = new List<string>();
                        }
                        model.ManifestDataBaseRecordList.Add(saveName);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed page is just missing from the list; GetManifestRecord later sees fewer
                // records than RecordsCount and drops the entry.
                Trace.TraceError("record manifest error: " + ex.Message);
            }
        }

        /// <summary>
        /// delete model file 
        /// </summary>
        /// <param name="model">record model</param>
        private void DeleteRecordData(ManifestDataBaseRecordModel model)
        {
            // Deletes each listed page file, then clears the list, the decoded records and
            // readedCount, so the next parallel read counts from zero.
            if (model.ManifestDataBaseRecordList != null)
            {
                foreach (string fileName in model.ManifestDataBaseRecordList)
                {
                    string filePath = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, model.ManifestDataBaseRecordName, fileName);
                    DeleteFiles(filePath);
                }
                model.ManifestDataBaseRecordList.Clear();
            }
            model.ManifestDataBaseRecord?.Clear();
            model.readedCount = 0;
        }

        /// <summary>
        /// get manifest record
        /// </summary>
        /// <param name="manifestOrFolderPath">manifest path or manifest folder path</param>
        /// <returns></returns>
        public List<object> GetManifestRecord(string manifestOrFolderPath)
        {
            lock (_lockReadConfig)
            {
                // Null comes back for an empty or nonexistent path, as for every other miss below.
                if (string.IsNullOrEmpty(manifestOrFolderPath))
                {
                    return null;
                }
                if (!File.Exists(manifestOrFolderPath)
                    && !Directory.Exists(manifestOrFolderPath))
                {
                    return null;
                }
                // The same DBTemp stripping as SetManifestRecord, so both resolve a path to the
                // same database file.
                manifestOrFolderPath = manifestOrFolderPath.Replace("\\DBTemp", "").Replace("/DBTemp", "");

                string parentManifestPath = manifestOrFolderPath;
                if (File.Exists(manifestOrFolderPath))
                {
                    parentManifestPath = Directory.GetParent(manifestOrFolderPath).FullName;
                }

                string manifestName = GetBackupManifestPath(parentManifestPath);
                // If the folder holds a manifest database, manifestOrFolderPath becomes that
                // folder, and the database is resolved from it below.
                if (File.Exists(manifestName))
                {
                    manifestOrFolderPath = Directory.GetParent(manifestName).FullName;
                }
                // get manifest path
                string manifestPath = GetBackupManifestPath(manifestOrFolderPath);
                if (!File.Exists(manifestPath))
                {
                    return null;
                }
                // The hash is of the resolved database file, compared with ManifestDataBaseMD5.
                string plistMD5 = GetFileMD5(manifestPath);

                //find model
                ManifestDataBaseRecordModel model = _recordList.FirstOrDefault(p => { return p.ManifestDataBaseMD5 == plistMD5; });
                if (model == null)
                {
                    return null;
                }

                // Guards models whose lock was never set, before worker threads lock on it.
                if (model.lockRecordList == null)
                {
                    model.lockRecordList = new object();
                }


                // Pages are decoded only once; later calls reuse ManifestDataBaseRecord already
                // held in memory.
                if (model.ManifestDataBaseRecord == null || model.ManifestDataBaseRecord.Count == 0)
                {
                    string saveRecordFolder = Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, model.ManifestDataBaseRecordName);
                    bool haveError = false;
                    if (model.ManifestDataBaseRecordList != null)
                    {
                        foreach (string r in model.ManifestDataBaseRecordList)
                        {
                            if (!File.Exists(Path.Combine(saveRecordFolder, r)))
                            {
                                haveError = true;
                                break;
                            }
                        }
                    }
                    // Deleting the folder when a page is missing makes the Directory.Exists check
                    // below fail, so nothing is read and the count check then drops the entry.
                    if (haveError)
                    {
                        DeleteFiles(saveRecordFolder);
                    }

                    if (Directory.Exists(saveRecordFolder) && model.ManifestDataBaseRecordList != null)
                    {
                        foreach (string fileName in model.ManifestDataBaseRecordList)
                        {
                            // One pool work item per page; each one adds its records to
                            // ManifestDataBaseRecord under lockRecordList.
                            ThreadPool.QueueUserWorkItem(ReadManifestRecordNew, (model, fileName, saveRecordFolder));
                        }
                        // Each worker raises readedCount whether or not its page decoded, so this
                        // loop ends once all pages have been tried.
                        while (true)
                        {
                            if (model.ManifestDataBaseRecordList.Count == model.readedCount)
                            {
                                break;
                            }
                            Thread.Sleep(1000);
                        }
                    }
                }

                // record local cache error 
                if (model.ManifestDataBaseRecord == null || model.ManifestDataBaseRecord.Count != model.RecordsCount)
                {
                    // When the decoded count differs from RecordsCount, e.g. 1500 of 2500 because
                    // one 1000-record page failed, the descriptor, the page folder and the
                    // in-memory entry are all removed, and the caller gets null.
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, model.FileName));
                    DeleteFiles(Path.Combine(_configManifestRecordSaveFolder, _dataSaveFolder, model.ManifestDataBaseRecordName));
                    _recordList.Remove(model);
                    return null;
                }
             
                // Returns a new list, so changes made by the caller do not alter the cached
                // records.
                List<object> readList = new List<object>();
                readList.AddRange(model.ManifestDataBaseRecord);
                return readList;
            }
        }

        /// <summary>
        /// Unpacks the state tuple built in GetManifestRecord.
        /// </summary>
        private void ReadManifestRecordNew(object state)
        {
            (ManifestDataBaseRecordModel model, string fileName, string folderPath) = ((ManifestDataBaseRecordModel model, string fileName, string folderPath))state;
            ReadManifestRecord(model, fileName, folderPath);
            // Counts the page after ReadManifestRecord returns, which catches its own exceptions,
            // so the wait loop in GetManifestRecord always reaches the page count.
            Interlocked.Increment(ref model.readedCount);
        }

        /// <summary>
        /// read manifest record from local cache
        /// </summary>
        private void ReadManifestRecord(ManifestDataBaseRecordModel model, string fileName, string folderPath)
        {
                try
                {
                    string recordPath = Path.Combine(folderPath, fileName);

                    if (File.Exists(recordPath))
                    {
                        string saveName = recordPath;
                        // For ".../abc.7z" recordPath becomes ".../abc", the name the page had
                        // before compression; extracting into the same folder recreates it.
                        recordPath = Path.ChangeExtension(saveName, null);
                    ExtractFile(saveName, folderPath);
                    if (File.Exists(recordPath))
                        {
                            List<object> recordDBase = DeserializeData<List<object>>(recordPath);
                            if (recordDBase != null && recordDBase.Count > 0)
                            {
                                // The extracted file is deleted after reading while the .7z stays,
                                // so the pages remain on disk for the next start.
                                DeleteFiles(recordPath);
                                lock (model.lockRecordList)
                                {
                                    if (model.ManifestDataBaseRecord == null)
                                    {
                                        model.ManifestDataBaseRecord = new List<object>();
                                    }
                                    // Null items are dropped here, so they also count against
                                    // RecordsCount in the check in GetManifestRecord.
                                    model.ManifestDataBaseRecord.AddRange(recordDBase.Where(p => { return p != null; }));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)// read local cache error
                {
                    Trace.TraceError("read manifest error: " + ex.Message);
                }
        }
        #endregion

        #region private 


        /// <summary>
        /// get manifest path
        /// </summary>
        /// <param name="foledr"></param>
        /// <returns></returns>
        private string GetBackupManifestPath(string foledr)
        {
            // For an existing folder returns its Manifest.db, or else the Manifest.mbdb path even
            // if that file does not exist; any other input comes back unchanged. Callers therefore
            // check File.Exists on the result.
            string path = foledr;
            if (Directory.Exists(foledr))
            {
                path = Path.Combine(foledr, "Manifest.db");
                if (!File.Exists(path))
                {
                    path = Path.Combine(foledr, "Manifest.mbdb");
                }
            }

            return path;
        }

        /// <summary>
        /// delete file
        /// </summary>
        /// <param name="filePath">file path</param>
        private void DeleteFiles(string filePath)
        {
            try
            {
                // Only files directly in a folder are removed before the non-recursive
                // Directory.Delete, so a folder holding subfolders stays, and that exception is
                // swallowed like every other one here.
                if (Directory.Exists(filePath))
                {
                    string[] files = Directory.GetFiles(filePath);
                    if (files != null)
                    {
                        foreach (string f in files)
                        {
                            DeleteFiles(f);
                        }
                    }

                    Directory.Delete(filePath);
                }
                else if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// BinaryFormatter serialize data 
        /// </summary>
        /// <param name="data">data</param>
        /// <param name="savePath">save path</param>
        /// <returns></returns>
        private bool SerializeData(object data, string savePath)
        {
            bool success = false;
            try
            {
                // An existing file is deleted first because FileMode.CreateNew fails when the file
                // exists.
                if (File.Exists(savePath))
                {
                    File.Delete(savePath);
                }


                BinaryFormatter binForm = new BinaryFormatter();
                using (FileStream fs = new FileStream(savePath, FileMode.CreateNew))
                {
                    binForm.Serialize(fs, data);
                }
                // Reached only when serialization finished; any exception leaves success false and
                // is only traced.
                success = true;
            }
            catch (Exception ex)
            {
                Trace.TraceError($"SerializeData data<{data.GetType().FullName}> failed: {ex.Message}");
            }

            return success;
        }

        /// <summary>
        /// BinaryFormatter deserialize file
        /// </summary>
        /// <typeparam name="T">target type</typeparam>
        /// <param name="savePath">save path</param>
        /// <returns></returns>
        private T DeserializeData<T>(string savePath)
        {
            // A missing file, a read failure or an object of another type all give default(T),
            // which is null for the reference types used here.
            if (File.Exists(savePath))
            {
                try
                {
                    object v = null;
                    BinaryFormatter binForm = new BinaryFormatter();
                    using (FileStream fs = new FileStream(savePath, FileMode.Open))
                    {
                        v = binForm.Deserialize(fs);
                    }
                    return (T)v;
                }
                catch (Exception ex)
                {
                    Trace.TraceError($"DeserializeData data<{savePath}> failed: {ex.Message}");
                }
            }

            return default(T);
        }

        /// <summary>
        /// compress file 
        /// </summary>
        /// <param name="sourcePath">file path</param>
        /// <param name="savePath"> save file path</param>
        /// <returns></returns>
        private void CompressFile(string sourcePath, string savePath)
        {
            // Writes a 7z archive at savePath using Deflate64 at the fast level; exceptions reach
            // the caller, and the source file is deleted only after compression succeeds.
            SevenZipCompressor compressor = new SevenZipCompressor()
            {
                CompressionMethod = CompressionMethod.Deflate64,
                CompressionLevel = CompressionLevel.Fast
            };
            compressor.CompressFiles(savePath, new string[] { sourcePath });
            DeleteFiles(sourcePath);
        }

        /// <summary>
        /// extract file
        /// </summary>
        /// <param name="sourcePath">file path</param>
        /// <param name="savePath">save file path</param>
        private void ExtractFile(string sourcePath, string savePath)
        {
            try
            {
                // Removes any earlier extracted copy first, so the File.Exists check in
                // ReadManifestRecord sees only this extraction; extraction errors are swallowed,
                // and that check decides.
                DeleteFiles(Path.ChangeExtension(sourcePath, null));
                using (var extractor = new SevenZipExtractor(sourcePath))
                {
                    extractor.ExtractArchive(savePath);
                }
            }
            catch (Exception)
            {

            }
        }


        public void SetDescryption(string folderPath, Object descrpty)
        {
            // A null object is ignored, so an existing entry cannot be cleared through this
            // method.
            if (descrpty == null)
            {
                return;
            }

            string cryptDBPath = folderPath.Replace("\\DBTemp", "").Replace("/DBTemp","");
            string manifestPath = GetBackupManifestPath(cryptDBPath);
            if (!File.Exists(manifestPath))
            {
                return;
            }
            string md5 = GetFileMD5(manifestPath);
            // An empty hash means hashing failed, and nothing is stored.
            if (!string.IsNullOrEmpty(md5))
            {
                if (!descryptionCache.ContainsKey(md5))
                {
                    descryptionCache.Add(md5, descrpty);
                }
                else
                {
                    // A later object for the same database replaces the earlier one.
                    descryptionCache[md5] = descrpty;
                }
            }
        }
        /// <summary>
        /// Resolves the folder the same way as SetDescryption; returns null when there is no
        /// database file or no entry for its hash.
        /// </summary>
        public Object GetDescryption(string folderPath)
        {
            Object value = null;

            string cryptDBPath = folderPath.Replace("\\DBTemp", "").Replace("/DBTemp", "");
            string manifestPath = GetBackupManifestPath(cryptDBPath);

            if (File.Exists(manifestPath))
            {

                string md5 = GetFileMD5(manifestPath);
                if (!string.IsNullOrEmpty(md5) && descryptionCache.ContainsKey(md5))
                {
                    value = descryptionCache[md5];
                }
            }

            return value;
        }

        public static string GetBackupPassword(string backupFolder)
        {
            string password = "";
            // Calling GetInstance here loads the disk cache if it was not loaded yet; backupFolder
            // is used as given, with no DBTemp stripping.
            string manifestPath = ManifestCacheConfig.GetInstance().GetBackupManifestPath(backupFolder);
            if (File.Exists(manifestPath))
            {
                string md5 = GetFileMD5(manifestPath);
                // Matches only by database hash. The result is "" when there is no database file
                // and null when no entry matches.
                SecretkeyModel findModel = ManifestCacheConfig.GetInstance()._keyList.FirstOrDefault(p => { return p.ManifestDataBaseMD5 == md5; });
                password = findModel?.BackupPassword;
            }
            return password;
        }
        public static bool MatchBackupPathPassword(string backupFolder,string password)
        {

            // An empty password never matches; otherwise it must equal the plain password cached
            // for this backup exactly.
            return (!string.IsNullOrEmpty(password) && password == GetBackupPassword(backupFolder));
        }
        #endregion


        #region static 

        private static ManifestCacheConfig _cacheConfig;
        private static readonly object _lockInstance = new object();

        /// <summary>
        /// Get static instnace 
        /// </summary>
        /// <returns></returns>
        public static ManifestCacheConfig GetInstance()
        {
            // The first caller runs InitConfig while holding the lock, so other callers wait until
            // the disk cache is loaded.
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
        /// GenerateFileKey      
        /// </summary>
        /// <param name="filePath">file path</param>
        /// <returns></returns>
        private static string GetFileMD5(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    // FileShare.Read lets other readers keep the file open while it is hashed.
                    using (FileStream file = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        var md5 = new MD5CryptoServiceProvider();
                        var retVal = md5.ComputeHash(file);
                        var md5data = "";
                        for (int i = 0; i < retVal.Length; i++)
                        {
                            // Each byte is formatted as hex and padded to two digits, e.g. 0x0A
                            // gives "A", padded to "0A", so the result is 32 upper-case
                            // characters.
                            md5data += retVal[i].ToString("X").PadLeft(2, '0');
                        }
                        return md5data.ToUpper();
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError($"get file<{filePath}> md5 failed: {ex.Message}");
            }

            // Returned for a missing file or any read error, after tracing the error.
            return "";
        }

        /// <summary>
        /// encrypt the backup password for the current user (DPAPI) before it is saved
        /// </summary>
        /// <param name="password">backup password</param>
        /// <returns></returns>
        private static string ProtectPassword(string password)
        {
            // DPAPI with CurrentUser scope ties the saved text to the current Windows user; the
            // encrypted bytes are stored as base64.
            return Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// decrypt a saved backup password; one saved in plain text by an earlier version is used as it is
        /// </summary>
        /// <param name="password">saved password</param>
        /// <returns></returns>
        private static string UnprotectPassword(string password)
        {
            // A password saved by another Windows user also fails here and comes back as its
            // base64 text, which will not equal the password a user types.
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
