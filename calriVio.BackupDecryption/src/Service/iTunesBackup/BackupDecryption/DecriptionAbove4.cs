/*
 * Decrypts encrypted iTunes-style backups whose Manifest.plist carries a keybag, and copies the
 * decrypted files into targetDir. The constructor loads the keybag, and VerifyPassword then
 * unlocks it and stores the password. After that, the DoDecription overloads, DecryptByDomain and
 * DecryptSingleFile decrypt each file with AES-CBC, using a per-file key that the keybag unwraps.
 * File records come from the manifest database and are cached in mbFileRecordList, and
 * progressBreaked, set by CancelProgress, stops the extraction loops. DecryptManifestDB and
 * EncryptManifestDB convert the manifest database itself using the keybag's manifest key.
 */
using calriVio.Interactive.Models.BackupModel;
using calriVio.Interactive.Models.ManifestModel;
using calriVio.Service.iTunesBackup.DataExtract;
using ManifestExtractService = calriVio.Service.iTunesBackup.DataExtract.ManifestExtractService;
using calriVio.Utilities;
using calriVio.Utilities.EncryptAndDecrypt;
using calriVio.Utilities.FileOperation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Service.iTunesBackup.BackupManifestCache.DecryptionCache;
using Plist = calriVio.Utilities.Plist.PListReadWrite;

namespace calriVio.Service.iTunesBackup.BackupDecryption
{
    public class DecriptionAbove4 : AbstractDecription
    {
        /// <summary>
        /// Manifest records cached for this instance, loaded lazily by CheckRecordList or
        /// DecryptSingleFile. It is null until the first load and is set back to null when a read
        /// throws.
        /// </summary>
        private List<MBFileRecord> mbFileRecordList;
        /// <summary>
        /// Keybag built from Manifest.plist. It stays null when the plist is missing or is not a
        /// dictionary, and then the crypto methods return early and CheckBasicInfo fails.
        /// </summary>
        private Keybag kb;

        /// <summary>
        /// The keybag must exist before VerifyPassword can succeed, so it is loaded here. No
        /// password is checked, so extraction still needs a later successful VerifyPassword.
        /// </summary>
        public DecriptionAbove4(string backupDirPath)
        {
            backupFileDir = backupDirPath;

            GetManifestAndKeybag();

            CreateCompareKeys();
        }

        public override void DecryptManifestDB(string sourcePath, string targPath)
        {
            if (kb == null)
            {
                return;
            }
            if(!File.Exists(sourcePath))
            {
                return;
            }
            // The manifest key is a 4-byte little-endian protection class followed by the wrapped
            // key. For example, a 44-byte value gives the class from bytes 0–3 and a 40-byte
            // wrapped key.
            byte[] mkey = kb.ManifestKey;
            FileTool.DeleteFile(targPath);
            using (var input = File.OpenRead(sourcePath))
            {
                using (var 
                    output = File.Create(targPath))
                {
                    AES_CBC cbc = null;
                    if (mkey != null && kb != null)
                    {
                        int len = mkey.Length - 4;
                        var wrappedKey = new byte[len];
                        Array.Copy(mkey, 4, wrappedKey, 0, len);

                        var classBytes = new byte[4];
                        Array.Copy(mkey, 0, classBytes, 0, classBytes.Length);
                        int newClass = Utilities.BitConverterUtil.LittleEndianBitConverter.ToInt32(classBytes, 0);
                        // Unwrapping depends on the keybag having been unlocked by VerifyPassword,
                        // so that call must come before this one.
                        var key = kb.UnwrapKeyForClass(newClass, wrappedKey);
                        if (key == null || key.Length == 0)
                        {
                            return;
                        }
                        cbc = new AES_CBC(key, AES_CBC.ZERO_IV);
                    }
                    byte[] decbytes = null;
                    while (true)
                    {
                        // The buffer is sized to the whole input, so the first Read normally takes
                        // the entire file in one block. The next Read then returns 0 and ends the
                        // loop, which leaves decbytes holding the full decrypted content.
                        var tempbytes = new byte[input.Length];
                        int readcount = input.Read(tempbytes, 0, tempbytes.Length);

                        if (readcount <= 0) break;

                        if (cbc != null)
                        {
                            decbytes = cbc.DecryptCBC(tempbytes, readcount);
                            tempbytes = decbytes;
                        }

                        if (tempbytes != null && tempbytes.Length != 0)
                        {
                            output.Write(tempbytes, 0, tempbytes.Length);
                            output.Flush();
                        }
                    }

                    // Trims block padding from the end of the file. The last byte gives the pad
                    // length n, and the file is cut only when n is below 17 and the last n bytes
                    // all equal n.
                    if (cbc != null && decbytes != null && decbytes.Length != 0)
                    {
                        byte lastByte = decbytes[decbytes.Length - 1];
                        int zeroPadcount = lastByte;
                        if (decbytes.Length >= zeroPadcount + 1)
                        {
                            var paddingBytes = new byte[zeroPadcount];
                            Array.Copy(decbytes, decbytes.Length - zeroPadcount, paddingBytes, 0, zeroPadcount);
                            var zeroPadding = new byte[zeroPadcount];
                            for (int i = 0; i < zeroPadcount; i++)
                                zeroPadding[i] = lastByte;

                            // Example: 48 decrypted bytes ending in five 0x05 bytes give
                            // zeroPadcount 5, so the output length is set to 43. A last byte of
                            // 0x20 (32) fails the under-17 test and leaves the file untouched.
                            if ((zeroPadcount < 17) && CompareBytes(paddingBytes, zeroPadding))
                                output.SetLength(decbytes.Length - zeroPadcount); //去掉最后的一堆自动加载在文件末尾的内容
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same key extraction as DecryptManifestDB but with EncryptCBC. The written bytes
        /// are whatever EncryptCBC returns for each read block, and no trim step follows.
        /// </summary>
        public override void EncryptManifestDB(string sourcePath, string targPath)
        {
            if (kb == null)
            {
                return;
            }
            byte[] mkey = kb.ManifestKey;
            FileTool.DeleteFile(targPath);
            using (var input = File.OpenRead(sourcePath))
            {
                using (var output = File.Create(targPath))
                {
                    AES_CBC cbc = null;
                    if (mkey != null && kb != null)
                    {
                        int len = mkey.Length - 4;
                        var wrappedKey = new byte[len];
                        Array.Copy(mkey, 4, wrappedKey, 0, len);

                        var classBytes = new byte[4];
                        Array.Copy(mkey, 0, classBytes, 0, classBytes.Length);
                        int newClass = Utilities.BitConverterUtil.LittleEndianBitConverter.ToInt32(classBytes, 0);
                        var key = kb.UnwrapKeyForClass(newClass, wrappedKey);
                        if (key == null || key.Length == 0)
                        {
                            return;
                        }
                        cbc = new AES_CBC(key, AES_CBC.ZERO_IV);
                    }
                    byte[] decbytes = null;
                    while (true)
                    {
                        var tempbytes = new byte[input.Length];
                        int readcount = input.Read(tempbytes, 0, tempbytes.Length);

                        if (readcount <= 0) break;

                        if (cbc != null)
                        {
                            decbytes = cbc.EncryptCBC(tempbytes, readcount);
                            tempbytes = decbytes;
                        }

                        if (tempbytes != null && tempbytes.Length != 0)
                        {
                            output.Write(tempbytes, 0, tempbytes.Length);
                            output.Flush();
                        }                        
                    }
                }
            }
        }

        /// <summary>
        /// Returns false without touching the cache when there is no keybag or the password is
        /// empty.
        /// </summary>
        public override bool VerifyPassword(string password)
        {
            if (kb == null)
            {                
                return false;
            }
            bool verified = false;          
            if (string.IsNullOrEmpty(password))
            {
                return false;
            }
            // Any exception from the cache or the keybag is caught below and counts as a failed
            // password.
            try
            {
                var cacheConfig = ManifestCacheConfig.GetInstance();
                // dKey is taken from the cache before unlocking and passed by ref, so the unlock
                // can reuse or replace it. A key that opens the keybag is written back to the cache.
                dKey = cacheConfig.GetKeyBag(backupFileDir, password);                

                // When the cache reports that no recheck is needed, its verdict in verified is final:
                // a cached failure returns false without trying the keybag.
                if (!cacheConfig.IsNeedReCheckPassword(backupFileDir, password, ref verified))
                {
                    if (!verified)
                    {
                        return false;
                    }
                }
                verified = kb.UnlockBackupKeybagWithPasscode(password, ref dKey);
                if (verified)
                {
                    cacheConfig.SetKeyBag(backupFileDir, password, dKey, this);
                }
            }
            catch (Exception)
            {
                verified = false;
            }
            // On success this instance is registered with the cache and the password is kept. On
            // failure the password is cleared, and because CheckBasicInfo needs a non-empty
            // password, later extraction calls stop at that check.
            if (verified)
            {
                ManifestCacheConfig.GetInstance().SetDescryption(backupFileDir, this);
                this.password = password;
            }
            else
            {
                this.password = "";
            }
            return verified;
        }        

        /// <summary>
        /// Full extraction run for a fixed set of file types chosen by PrepareProgressInfo. Every
        /// path through this method ends with the completed event, including failed checks and
        /// empty selections.
        /// </summary>
        public override void DoDecription()
        {
            if (CheckBasicInfo())
            {
                if (!CheckRecordList())
                {
                    OnProgressCompletedEvent();
                    return;
                }
                // BuildTragetDir deletes and recreates the output subfolders, so results from an
                // earlier run in those folders are lost.
                BuildTragetDir();
                currentFile = 0;
                // totalFiles is reset here because PrepareProgressInfo adds one for each record it
                // selects.
                totalFiles = 0;

                var fileRecordList = PrepareProgressInfo();
                if (fileRecordList != null && fileRecordList.Count > 0)
                {
                    ExtractFileByDomain(fileRecordList);
                    OnProgressCompletedEvent();
                }
                else
                {
                    OnProgressCompletedEvent();
                }
            }
            else
            {
                OnProgressCompletedEvent();
            }
        }

        /// <summary>
        /// Extracts the given records into targetDir, keeping the backup's own key-based layout,
        /// then handles incremental-backup copies and media records. It reports an error event only
        /// when CheckBasicInfo fails.
        /// </summary>
        public override void DoDecription(List<MBFileRecord> FileRecords)
        {
            if (progressBreaked)
            {
                Trace.TraceInformation("Stop unlock backup files.");
                OnProgressCompletedEvent();
                return;
            }            
            if (CheckBasicInfo())
            {
                var multiplefileRecordList = new List<MBFileRecord>();
                bool mediaflag = false;
                if (MediaRecords != null && MediaRecords.Count > 0)
                {
                    mediaflag = true;
                }

                currentFile = 0;
                // The total counts media records as well, because DecrypteMediaAndLibrary later
                // advances the same counter. For example, 100 file records and 20 media records
                // give 120.
                totalFiles = mediaflag ? FileRecords.Count + MediaRecords.Count : FileRecords.Count;
                foreach (var record in FileRecords)
                {
                    if (progressBreaked)
                    {
                        Trace.TraceInformation("Stop unlock backup files.");
                        break;
                    }
                    // A key shorter than two characters can't supply the two-character subfolder,
                    // so it is counted and skipped.
                    if (string.IsNullOrEmpty(record.key) || record.key.Length < 2)
                    {
                        currentFile++;
                        continue;
                    }

                    string finalPath = "";
                    // Example: with isOverTenVersion, key "ab12…" is read from
                    // backupFileDir\ab\ab12…; otherwise it is read from backupFileDir\ab12….
                    if (isOverTenVersion)
                    {
                        finalPath = Path.Combine(backupFileDir, record.key.Substring(0, 2), record.key);
                    }
                    else
                    {
                        finalPath = Path.Combine(backupFileDir, record.key);
                    }
                    if (File.Exists(finalPath))
                    {
                        // In an incremental backup, records whose key is in CompareFileKeys are
                        // also queued so that their copy from the parent backup chain is extracted
                        // in the second pass.
                        if (isIncrease)//增量备份文件
                        {
                            var target = CompareFileKeys.FirstOrDefault(p => p == (record.key));
                            if (target != null)
                            {
                                multiplefileRecordList.Add(record);
                            }
                        }
                        string targetPath = "";
                        if (File.Exists(finalPath))
                        {
                            if (isOverTenVersion)
                            {
                                targetPath = Path.Combine(targetDir, record.key.Substring(0, 2), record.key);
                                // The containment check runs before the subfolder is created, so a
                                // key that would resolve outside targetDir never creates a
                                // directory.
                                if (IsInsideFolder(targetDir, targetPath) && !Directory.Exists(Path.Combine(targetDir, record.key.Substring(0, 2))))
                                {
                                    Directory.CreateDirectory(Path.Combine(targetDir, record.key.Substring(0, 2)));
                                }
                            }
                            else
                            {
                                targetPath = Path.Combine(targetDir, record.key);
                            }
                        }
                        else 
                        {
                            currentFile++;
                            continue;
                        }
                        if (!IsInsideFolder(targetDir, targetPath))
                        {
                            currentFile++;
                            continue;
                        }
                        // An existing target is counted and skipped without being overwritten, so
                        // a repeated run only fills in missing files.
                        if (File.Exists(targetPath))
                        {
                            currentFile++;
                            continue;
                        }
                        ExtractSingleFileTotargetFile(record, finalPath, targetPath);
                        currentFile++;
                        OnProgressDetailEvent(currentFile, totalFiles);
                    }
                }
                // Second pass: parent-backup versions of the queued records are written under
                // targetDir\PreviousDBs, named by key.
                if (multiplefileRecordList != null && multiplefileRecordList.Count > 0)
                {
                    foreach (var preRecord in multiplefileRecordList)
                    {
                        if (progressBreaked)
                        {
                            Trace.TraceInformation("Stop unlock backup files.");
                            break;
                        }
                        if (string.IsNullOrEmpty(preRecord.key) || preRecord.key.Length < 2)
                        {
                            continue;
                        }
                        string parentpath = "";
                        // parentpath stays empty when there is no parent folder. It is otherwise
                        // the first existing copy found up the chain, or the last path tried.
                        if (BackupFolderModel.ParentFolder != null)
                        {
                            string parentfolder = Path.GetDirectoryName(backupFileDir);
                            parentpath = GetParentFolders2(parentfolder, preRecord.key, BackupFolderModel.ParentFolder);
                        }
                        string targetPath = "";
                        // When no parent copy exists, targetPath stays empty and
                        // ExtractSingleFileTotargetFile returns at its own source check.
                        if (File.Exists(parentpath))
                        {
                            if (!Directory.Exists(Path.Combine(targetDir, "PreviousDBs")))
                            {
                                Directory.CreateDirectory(Path.Combine(targetDir, "PreviousDBs"));
                            }
                            targetPath = Path.Combine(targetDir, "PreviousDBs", preRecord.key);
                            if (!IsInsideFolder(Path.Combine(targetDir, "PreviousDBs"), targetPath))
                            {
                                continue;
                            }
                        }
                        if (!File.Exists(targetPath))
                        {
                            // An existing file in PreviousDBs is not overwritten.
                            ExtractSingleFileTotargetFile(preRecord, parentpath, targetPath);

                        }

                    }
                }
                // Media records are handled after both passes and continue the same currentFile
                // counter.
                if (mediaflag)
                {
                    DecrypteMediaAndLibrary();
                }
                OnProgressCompletedEvent();
            }
            else
            {
                OnProgressErrorEvent();
            }
        }



        /// <summary>
        /// Fixed list of record keys, matched by exact string in the incremental branch of
        /// DoDecription(List).
        /// </summary>
        private void CreateCompareKeys()
        {
            CompareFileKeys = new List<string>();
            CompareFileKeys.Add("31bb7ba8914766d4ba40d6dfb6113c8b614be442");
            CompareFileKeys.Add("3d0d7e5fb2ce288813306e4d4636395e047a3d28");
            CompareFileKeys.Add("d1f062e2da26192a6625d968274bfda8d07821e4"); 
            CompareFileKeys.Add("4f98687d8ab0d6d1a371110e6b7300f6e465bef2"); 
            CompareFileKeys.Add("ca3bc056d4da0bbf88b5fb3be254f3b7147e639c"); 
            CompareFileKeys.Add("2041457d5fe04d39d0ab481178355df6781e6858"); 
            CompareFileKeys.Add("5a4935c78a5255723f707230a451d79c540d2741"); 
            CompareFileKeys.Add("2b2b0084a1bc3a5ac8c27afdf14afb42c61a19ca"); 
            CompareFileKeys.Add("1a0e7afc19d307da602ccdcece51af33afe92c53"); 
            CompareFileKeys.Add("e74113c185fd8297e140cfcf9c99436c5cc06b57"); 
            CompareFileKeys.Add("ed50eadf14505ef0b433e0c4a380526ad6656d3a");
            CompareFileKeys.Add("992df473bbb9e132f4b3b6e4d33f72171e97bc7a");
            CompareFileKeys.Add("12b144c0bd44f2b3dffd9186d3f9c05b917cee25");
            CompareFileKeys.Add("bedec6d42efe57123676bfa31e98ab68b713195f");
        }

        /// <summary>
        /// Extracts every record whose Domain starts with domainName into targetDir\domainName,
        /// flattening each record to its file name. The completed event is raised whether or not
        /// anything matched.
        /// </summary>
        public void DecryptByDomain(string domainName)
        {
            if (!CheckRecordList())
            {
                OnProgressCompletedEvent();
                return;
            }
            IEnumerable<MBFileRecord> subList = from m in mbFileRecordList
                                                where m.Domain.StartsWith(domainName)
                                                select m;
            if (subList != null && subList.Count() > 0)
            {
                totalFiles = subList.Count();
                currentFile = 0;
                foreach (var record in subList)
                {
                    currentFile++;
                    // When cancelled, the loop keeps counting but skips extraction and progress
                    // events, so currentFile still reaches totalFiles.
                    if (progressBreaked)
                    {
                        continue;
                    }
                    ExtractSingleFile(record, Path.Combine(targetDir, domainName));                   
                    OnProgressMessageEvent(record.Path);
                    OnProgressDetailEvent(currentFile, totalFiles);
                }
            }
            OnProgressCompletedEvent();
        }

        /// <summary>
        /// Passes the enum member's name as the domain prefix.
        /// </summary>
        public void DecryptByDomain(FileDomain domain)
        {
            DecryptByDomain(domain.ToString());
        }

        /// <summary>
        /// Finds the record whose flat path, backupFileDir joined with the key, equals sourePath
        /// exactly, and extracts it into targetDir\SingleFile. Returns false for an empty path,
        /// when no records can be loaded, or when nothing matches.
        /// </summary>
        public bool DecryptSingleFile(string sourePath)
        {
            if (string.IsNullOrEmpty(sourePath))
            {
                return false;
            }
            if (mbFileRecordList == null)
            {
                try
                {
                    // If a file exists at the targetDir path, it is read as a SQLite manifest.
                    // Otherwise the manifest is read from the backup folder.
                    string dbPath = targetDir;
                    if (File.Exists(dbPath))
                    {
                        mbFileRecordList = ManifestExtractService.mbdb.ReadMBSqliteDB(dbPath);
                    }
                    else
                    {
                        mbFileRecordList = ManifestExtractService.mbdb.ReadMBDB(backupFileDir);
                    }
                    
                }
                catch
                {
                    mbFileRecordList = null;
                }
            }
            if (mbFileRecordList == null || mbFileRecordList.Count < 1)
            {
                return false;
            }
            IEnumerable<MBFileRecord> subList = from m in mbFileRecordList
                                                where Path.Combine(backupFileDir, m.key) == sourePath
                                                select m;
            if (subList != null && subList.Count() > 0)
            {
                MBFileRecord record = subList.First();
                DecryptSingleFile(record);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Output goes to targetDir\SingleFile and is named after the last segment of record.Path.
        /// </summary>
        public void DecryptSingleFile(MBFileRecord record)
        {
            ExtractSingleFile(record, Path.Combine(targetDir, "SingleFile"));
        }

        /// <summary>
        /// isMbfile selects between the per-record keybag key and the shared media key held in
        /// keys.
        /// </summary>
        public void DecryptSingleFile(MBFileRecord record, string sourcePath, string targetPath, bool isMbfile = true)
        {
            if (isMbfile)
            {
                ExtractSingleFileTotargetFile(record, sourcePath, targetPath);
            }
            else
            {
                ExtractMediaFileTotargetFile(sourcePath, targetPath);
            }
        }

        /// <summary>
        /// Reads Manifest.plist and builds the keybag from it. A missing directory, a missing file,
        /// or a non-dictionary plist leaves both fields null.
        /// </summary>
        private void GetManifestAndKeybag()
        {
            if (!string.IsNullOrEmpty(backupFileDir))
            {
                string path = Path.Combine(backupFileDir, "Manifest.plist");
                if (File.Exists(path))
                {
                    
                    this.manifestDic = Plist.readPlist(path) as Dictionary<string, object>;
                    
                    if (this.manifestDic != null)
                    {
                        kb = new Keybag(this.manifestDic);
                    }
                }
            }
        }

        /// <summary>
        /// Preconditions for extraction: manifest and keybag loaded, a password stored by a
        /// successful VerifyPassword, and a usable targetDir. The directory is created when absent,
        /// and a creation failure returns false.
        /// </summary>
        private bool CheckBasicInfo()
        {
            if (this.manifestDic == null)
            {
                return false;
            }
            if (kb == null)
            {
                return false;
            }
            if (string.IsNullOrEmpty(this.password))
            {
                return false;
            }
            if (string.IsNullOrEmpty(targetDir))
            {
                return false;
            }
            if (!Directory.Exists(this.targetDir))
            {
                try
                {
                    Directory.CreateDirectory(this.targetDir);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Selects records outside any domain containing "AppDomain" that are regular non-directory
        /// files matching one of the listed path tests. It adds one to totalFiles for each, and
        /// returns null when there are no records.
        /// </summary>
        private List<MBFileRecord> PrepareProgressInfo()
        {
            if (mbFileRecordList != null && mbFileRecordList.Count > 0)
            {
                List<MBFileRecord> previewFileList = new List<MBFileRecord>();
                foreach (var record in mbFileRecordList)
                {
                    if (!record.Domain.Contains("AppDomain") && !record.is_directory() && record.is_regular_file())
                    {
                        // These path tests must stay in step with those in ExtractFileByDomain. A
                        // record selected here with no matching branch there would be counted but
                        // not written.
                        if (record.Path.Contains("DCIM/100APPLE"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.Contains("Library/SMS/Attachments"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.EndsWith("Library/SMS/sms.db"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.EndsWith("Library/Notes/notes.sqlite"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);

                        }
                        else if (record.Path.EndsWith("Library/Voicemail/voicemail.db"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.EndsWith("Library/Safari/Bookmarks.db"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.EndsWith("Library/Calendar/Calendar.sqlitedb"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);

                        }
                        else if (record.Path.EndsWith("Library/CallHistory/call_history.db"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                        else if (record.Path.EndsWith("Library/AddressBook/AddressBook.sqlitedb"))
                        {
                            totalFiles++;
                            previewFileList.Add(record);
                        }
                    }
                }

                return previewFileList;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Routes each selected record to a fixed subfolder by the same path tests as
        /// PrepareProgressInfo. Camera photos go to CameraRoll, SMS attachments to
        /// MessageAttachments, and the listed databases to SqliteFiles.
        /// </summary>
        private void ExtractFileByDomain(List<MBFileRecord> fileRecordList)
        {
            if (fileRecordList != null && fileRecordList.Count > 0)
            {
                foreach (var record in fileRecordList)
                {
                    currentFile++;
                    // Cancellation skips the work but still advances currentFile.
                    if (progressBreaked)
                    {
                        continue;
                    }
                    if (record.Path.Contains("DCIM/100APPLE"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "CameraRoll"));
                    }
                    else if (record.Path.Contains("Library/SMS/Attachments"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "MessageAttachments"));
                    }
                    else if (record.Path.EndsWith("Library/SMS/sms.db"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (record.Path.EndsWith("Library/Notes/notes.sqlite"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));

                    }
                    else if (record.Path.EndsWith("Library/Voicemail/voicemail.db"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (record.Path.EndsWith("Library/Safari/Bookmarks.db"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (record.Path.EndsWith("Library/Calendar/Calendar.sqlitedb"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));

                    }
                    else if (record.Path.EndsWith("Library/CallHistory/call_history.db"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (record.Path.EndsWith("Library/AddressBook/AddressBook.sqlitedb"))
                    {
                        ExtractSingleFile(record, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    OnProgressMessageEvent(record.Path);
                    OnProgressDetailEvent(currentFile, totalFiles);
                }
            }
        }

        /// <summary>
        /// Decrypts one record into the folder passed in, named by the last segment of its Path
        /// after ReplaceSpecialChar.
        /// </summary>
        private void ExtractSingleFile(MBFileRecord record, string targetDir)
        {
            string name = GetRecordName(record);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }

            name = ReplaceSpecialChar(name);//去除特殊字符
            

            name = Path.Combine(targetDir, name);
            // A name that resolves outside the folder is dropped before any file is created.
            if (!IsInsideFolder(targetDir, name))
            {
                return;
            }
            // The source is the flat path backupFileDir\key, without the two-character subfolder
            // used when isOverTenVersion is set.
            string md = Path.Combine(backupFileDir, record.key);
            if (!File.Exists(md))
            {
                return;
            }
            using (FileStream input = File.OpenRead(md))
            {
                // File.Create truncates any existing file, so records that share a final name
                // write to the same target and the last one wins.
                using (FileStream output = File.Create(name))
                {
                    AES_CBC cbc = null;
                    if (record.Encryption_Key != null && kb != null)
                    {
                        // Record keys use the same layout as the manifest key, with the first 4
                        // bytes dropped. The class comes from ProtectionClass instead of from
                        // those bytes.
                        int len = record.Encryption_Key.Length - 4;
                        byte[] wrappedKey = new byte[len];
                        Array.Copy(record.Encryption_Key, 4, wrappedKey, 0, len);
                        byte[] key = kb.UnwrapKeyForClass(record.ProtectionClass, wrappedKey);

                        if (key == null || key.Length == 0)
                        {
                            return;
                        }
                        cbc = new AES_CBC(key, AES_CBC.ZERO_IV);
                    }
                    
                    byte[] decbytes = null;
                    while (true)
                    {
                        // Like the manifest case, the buffer covers the whole file, so decryption
                        // normally sees the full content in one call and the padding trim below
                        // applies to the whole file.
                        byte[] tempbytes = new byte[input.Length];
                        int readcount = input.Read(tempbytes, 0, tempbytes.Length);
                        if (readcount <= 0)
                            break;
                        if (cbc != null)
                        {
                            decbytes = cbc.DecryptCBC(tempbytes, readcount);
                            tempbytes = decbytes;
                        }
                            
                        if (tempbytes != null && tempbytes.Length != 0)
                        {
                            output.Write(tempbytes, 0, tempbytes.Length);
                            output.Flush();
                        }
                    }

                    if (cbc != null && decbytes != null && decbytes.Length != 0)
                    {
                        byte lastByte = decbytes[decbytes.Length - 1];
                        int zeroPadcount = lastByte;
                        if (decbytes.Length >= zeroPadcount + 1)
                        {
                            byte[] paddingBytes = new byte[zeroPadcount];
                            Array.Copy(decbytes, decbytes.Length - zeroPadcount, paddingBytes, 0, zeroPadcount);
                            byte[] zeroPadding = new byte[zeroPadcount];
                            for (int i = 0; i < zeroPadcount; i++)
                                zeroPadding[i] = lastByte;

                            //去掉最后的一堆自动加载在文件末尾的内容
                            if ((zeroPadcount < 17) && CompareBytes(paddingBytes, zeroPadding))
                                output.SetLength(decbytes.Length - zeroPadcount);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decrypts one record from an explicit source to an explicit target. The source is opened
        /// with FileShare.ReadWrite so it can be read while another handle has it open for writing.
        /// </summary>
        private void ExtractSingleFileTotargetFile(MBFileRecord record, string sourcePath, string targetPath)
        {
            if (!File.Exists(sourcePath))
            {
                return;
            }
            // Cleared only after the full write and trim succeed. Any exception leaves it set, so
            // a partial target is deleted after the trace.
            bool needDeleteFile = true;
            try
            {
                using (FileStream input = new FileStream(sourcePath,FileMode.Open,FileAccess.Read,FileShare.ReadWrite))
                {
                using (FileStream output = File.Create(targetPath))
                {
                    AES_CBC cbc = null;
                    if (record.Encryption_Key != null && kb != null)
                    {
                        int len = record.Encryption_Key.Length - 4;
                        byte[] wrappedKey = new byte[len];
                        Array.Copy(record.Encryption_Key, 4, wrappedKey, 0, len);
                        byte[] key = kb.UnwrapKeyForClass(record.ProtectionClass, wrappedKey);

                        if (key == null || key.Length == 0)
                        {
                            // The output stream is disposed before the delete because the file is
                            // still open inside the using block.
                            output.Dispose();
                            FileTool.DeleteFile(targetPath);
                            return;
                        }
                        cbc = new AES_CBC(key, AES_CBC.ZERO_IV);
                    }

                    byte[] decbytes = null;
                    while (true)
                    {
                        byte[] tempbytes = new byte[input.Length];
                        int readcount = 0;
                        try 
                        { 
                            readcount = input.Read(tempbytes, 0, tempbytes.Length);
                        }
                        catch
                        {
                            throw;
                        }
                        if (readcount <= 0)
                            break;
                        if (cbc != null)
                        {
                            decbytes = cbc.DecryptCBC(tempbytes, readcount);
                            tempbytes = decbytes;
                        }

                        if (tempbytes != null && tempbytes.Length != 0)
                        {
                            output.Write(tempbytes, 0, tempbytes.Length);
                            output.Flush();
                        }
                    }

                    if (cbc != null && decbytes != null && decbytes.Length != 0)
                    {
                        byte lastByte = decbytes[decbytes.Length - 1];
                        int zeroPadcount = lastByte;
                        if (decbytes.Length >= zeroPadcount + 1)
                        {
                            byte[] paddingBytes = new byte[zeroPadcount];
                            Array.Copy(decbytes, decbytes.Length - zeroPadcount, paddingBytes, 0, zeroPadcount);
                            byte[] zeroPadding = new byte[zeroPadcount];
                            for (int i = 0; i < zeroPadcount; i++)
                                zeroPadding[i] = lastByte;

                            //去掉最后的一堆自动加载在文件末尾的内容
                            if ((zeroPadcount < 17) && CompareBytes(paddingBytes, zeroPadding))
                                output.SetLength(decbytes.Length - zeroPadcount);
                        }
                    }
                    needDeleteFile = false;
                }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Extract source path:" + sourcePath);
                Trace.TraceInformation("Extract target path:" + targetPath);
                Trace.TraceInformation("ExtractSingleFileTotargetFile file exception:" + ex.Message);
            }
            if (needDeleteFile)
            {
                FileTool.DeleteFile(targetPath);
            }

        }

        /// <summary>
        /// Runs only for the full extraction run in the parameterless DoDecription. It creates
        /// eight fixed subfolders and wipes any existing content first.
        /// </summary>
        private void BuildTragetDir()
        {
            if (!string.IsNullOrEmpty(targetDir))
            {
                BuildDir("CameraRoll");
                BuildDir("PhotoStream");
                BuildDir("PhotoLibrary");
                BuildDir("AppPhotos");
                BuildDir("AppVideos");
                BuildDir("MessageAttachments");
                BuildDir("AppDocument");
                BuildDir("SqliteFiles");
            }
        }

        /// <summary>
        /// Loads records from the backup folder when none are cached. A throwing read leaves the
        /// list null, and the method returns true only when at least one record is available.
        /// </summary>
        private bool CheckRecordList()
        {
            if (mbFileRecordList == null || mbFileRecordList.Count < 0)
            {
                try
                {
                    mbFileRecordList = ManifestExtractService.mbdb.ReadMBDB(backupFileDir);
                }
                catch
                {
                    mbFileRecordList = null;
                }
            }
            if (mbFileRecordList != null && mbFileRecordList.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Recursively deletes the folder if it exists, then recreates it. Errors in either step
        /// are swallowed, so the folder may remain with its old content or be missing.
        /// </summary>
        private void BuildDir(string dirPath)
        {
            string targetPath = Path.Combine(targetDir, dirPath);
            if (Directory.Exists(targetPath))
            {
                try
                {
                    DirectoryInfo dif = new DirectoryInfo(targetPath);
                    dif.Delete(true);
                }
                catch
                {
                }
            }

            try
            {
                Directory.CreateDirectory(targetPath);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Walks up the chain of parent backups starting at parentFolder, looking for the key's
        /// file under backupDir\FolderName. It returns the first path that exists, or the path
        /// tried in the last folder of the chain.
        /// </summary>
        private string GetParentFolders2(string backupDir, string path, ParentFolderModel parentFolder)
        {            
            string fullpath = "";
            if (isOverTenVersion)//version >= 10于E10版本，文件目录稍微有所改变，多了一层以名称的前两位字母为名的文件夹
            {
                fullpath = Path.Combine(backupDir, parentFolder.FolderName, path.Substring(0, 2), path);
            }
            else
            {
                fullpath = Path.Combine(backupDir, parentFolder.FolderName, path);
            }
            if (!File.Exists(fullpath))
            {
                if (parentFolder.ParentFolder != null)
                {
                    fullpath = GetParentFolders2(backupDir, path, parentFolder.ParentFolder);
                }
            }
            return fullpath;
        }

        /// <summary>
        /// Same walk as GetParentFolders2 but without the two-character subfolder, for relative
        /// media paths.
        /// </summary>
        private string GetParentFolders1(string backupDir, string path, ParentFolderModel parentFolder)
        {
            string fullpath = "";
            
            fullpath = Path.Combine(backupDir, parentFolder.FolderName, path);
            if (!File.Exists(fullpath))
            {
                if (parentFolder.ParentFolder != null)
                {
                    fullpath = GetParentFolders1(backupDir, path, parentFolder.ParentFolder);
                }
            }
            return fullpath;
        }

        /// <summary>
        /// Returns the text after the last "/", the whole path when there is no "/", or "" for an
        /// empty path. For example, "Media/DCIM/100APPLE/IMG_0001.JPG" gives "IMG_0001.JPG".
        /// </summary>
        private string GetRecordName(MBFileRecord record)
        {
            string path = record.Path;
            if (string.IsNullOrEmpty(path))
            {
                return "";
            }
            if (!path.Contains("/"))
            {
                return path;
            }
            else
            {
                return path.Substring(path.LastIndexOf("/") + 1);
            }
        }

        /// <summary>
        /// Decrypts MediaRecords with the shared media key. Each LocalPath is taken relative to the
        /// folder that contains backupFileDir, and the method falls back to the parent backup chain
        /// when the file is missing.
        /// </summary>
        public void DecrypteMediaAndLibrary()
        {
            if (progressBreaked)
            {
                // Only cancellation at entry raises the completed event here. A break inside the
                // loop leaves that to the caller.
                Trace.TraceInformation("Stop unlock backup files.");
                OnProgressCompletedEvent();
                return;
            }
            string backuppath = Path.GetDirectoryName(backupFileDir);
            foreach (var record in MediaRecords)
            {
                if (progressBreaked)
                {
                    Trace.TraceInformation("Stop unlock backup files.");
                    break;
                }
                string finalPath = "";
                finalPath = Path.Combine(backuppath, record.LocalPath);
                if (!File.Exists(finalPath))
                {
                    if (BackupFolderModel.ParentFolder != null)
                    {
                        finalPath = GetParentFolders1(backuppath, record.LocalPath, BackupFolderModel.ParentFolder);
                    }
                }
                string targetPath = "";
                if (File.Exists(finalPath))
                {
                    // Drops everything up to the first backslash. For example,
                    // "BackupA\Media\x.jpg" becomes "Media\x.jpg" under targetDir. Without a
                    // backslash, IndexOf returns -1 and the whole path is kept.
                    string name = record.LocalPath.Substring(record.LocalPath.IndexOf('\\') + 1, record.LocalPath.Length - record.LocalPath.IndexOf('\\') - 1);

                    targetPath = Path.Combine(targetDir, name);
                }
                else 
                {
                    currentFile++;
                    continue;
                }

                if (!IsInsideFolder(targetDir, targetPath))
                {
                    currentFile++;
                    continue;
                }

                // Media keep their relative folders, so the target's parent directory is created
                // as needed.
                string targetPathDir = Path.GetDirectoryName(targetPath);
                if (!Directory.Exists(targetPathDir))
                {
                    Directory.CreateDirectory(targetPathDir);
                }
                if (File.Exists(targetPath))
                {
                    currentFile++;
                    continue;
                }
                ExtractMediaFileTotargetFile(finalPath, targetPath);
                currentFile++;
                OnProgressDetailEvent(currentFile, totalFiles);
            }
        }

        /// <summary>
        /// Media files use one shared key from keys and get no padding trim. Errors are traced,
        /// and a partial target is removed.
        /// </summary>
        private void ExtractMediaFileTotargetFile(string sourcePath, string targetPath)
        {
            if (!File.Exists(sourcePath))
            {
                return;
            }
            try
            {
                using (FileStream input = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                using (FileStream output = File.Create(targetPath))
                {
                    AES_Tool cbc = null;
                    // The shared media key is used only when it is 32 bytes long, the AES-256 key
                    // size. Otherwise bytes are copied unchanged.
                    if (keys != null && keys.Length == 32)
                    {
                        cbc = new AES_Tool(keys, AES_Tool.ZERO_IV);
                    }

                    byte[] decbytes = null;
                    bool tag = false;
                    while (true)
                    {
                        // Read block size depends on the file size: files over 512000 bytes are
                        // read in 512000-byte blocks, files over 102400 bytes in 204800-byte
                        // blocks, and smaller files in 20480-byte blocks. Each block is decrypted
                        // on its own with the same decryptor.
                        byte[] tempbytes = new byte[input.Length];
                        if (input.Length > 512000)
                        {
                            tempbytes = new byte[512000];
                        }
                        else if (input.Length <= 512000 && input.Length > 102400)
                        {
                            tempbytes = new byte[204800];
                        }
                        else if (input.Length <= 102400)
                        {
                            tag = true;
                            tempbytes = new byte[20480];
                        }
                        int readcount = 0;
                        try
                        {
                            readcount = input.Read(tempbytes, 0, tempbytes.Length);
                        }
                        catch
                        {
                            throw;
                        }
                        if (readcount <= 0)
                            break;
                        if (cbc != null)
                        {
                            decbytes = cbc.DecryptCBC(tempbytes, readcount);
                            if (tag)
                            {
                                 tempbytes = decbytes;
                            }
                            else
                                tempbytes = decbytes;
                        }

                        if (tempbytes != null && tempbytes.Length != 0)
                        {
                            // With decryption, the whole returned array is written. Without it,
                            // only readcount is written, because the last block may not fill the
                            // buffer.
                            output.Write(tempbytes, 0, cbc != null ? tempbytes.Length : readcount);
                            output.Flush();
                        }
                    }                    
                }
                }
                
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Extract source path:" + sourcePath);
                Trace.TraceInformation("Extract target path:" + targetPath);
                Trace.TraceInformation("ExtractSingleFileTotargetFile file exception:" + ex.Message);
                FileTool.DeleteFile(targetPath);
            }
        }

        /// <summary>
        /// Sets the flag checked by every extraction loop and forwards the cancellation to the
        /// keybag. Loops stop at their next check rather than in the middle of a file.
        /// </summary>
        public void CancelProgress()
        {
            progressBreaked = true;
            kb?.CancelProgress();
        }

        /// <summary>
        /// Guards every write and directory creation against record names that resolve outside the
        /// output folder. Any path error returns false.
        /// </summary>
        private static bool IsInsideFolder(string baseDir, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                // The trailing separator makes the prefix test match whole folder names. For
                // example, base "C:\out" becomes "C:\out\", so "C:\output\x" does not match while
                // "C:\out\x" does.
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                // The comparison ignores case, so a difference in letter case alone still counts
                // as inside.
                return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }
    }
}
