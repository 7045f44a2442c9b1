/*
 * Decrypts an encrypted device backup folder after the user's password has unlocked its keybag.
 * The constructor reads Manifest.plist into manifestDic and builds the Keybag kb. VerifyPassword
 * must then succeed, because it stores the password that CheckBasicInfo requires before any
 * extraction. The manifest database is decrypted with the manifest key unwrapped through kb, while
 * each file record carries its own wrapped key and protection class; both use AES-CBC with a zero
 * IV and then have block padding trimmed. The shared progressBreaked flag, set by CancelProgress,
 * stops every extraction loop between files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Diagnostics;
using DecryptBackup.DecryptionCache;
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.DB.Manifest;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Utilities;
using calriVio.Core.Backup.Model;
using DecryptBackup.Model;
using calriVio.Interactive.Models.BackupModel;
using calriVio.Utilities.FileOperation;
using calriVio.Service.iTunesBackup.BackupDecryption;
using calriVio.Utilities.Plist;
using calriVio.Utilities.EncryptAndDecrypt;
using calriVio.Utilities.BitConverterUtil;
using System.IO.Compression;
using System.Globalization;

namespace calriVio.Core.BackupDecryption
{
    /// <summary>
    /// Decryptor for backups whose Manifest.plist carries a keybag; the paths, counters and flags
    /// it uses (backupFileDir, targetDir, password, currentFile, totalFiles, progressBreaked and
    /// others) come from AbstractDecription.
    /// </summary>
    public class DecriptionAbove4: AbstractDecription
    {
        /// <summary>
        /// File records read from the manifest database. CheckRecordList or
        /// DecryptSingleFile(string) load them on first use and keep them, so later calls only
        /// reload while the list is null.
        /// </summary>
        private List<MBFileRecord> mbFileRecordList;

        /// <summary>
        /// Keybag built from Manifest.plist. It stays null when the folder or plist is missing, and
        /// every public entry point then gives up early; VerifyPassword reports NotSupportVersion
        /// in that case.
        /// </summary>
        Keybag kb;

        public DecriptionAbove4(string backupDirPath)
        {
            // The folder must be set before GetManifestAndKeybag runs, because that method reads
            // Manifest.plist from it. CreateCompareKeys fills the key list that the incremental
            // pass in DoDecription(List) consults.
            this.backupFileDir = backupDirPath;
            GetManifestAndKeybag();
            CreateCompareKeys();
        }

        /// <summary>
        /// 解密manifest文件的接口
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targPath"></param>
        public override void DecryptManifestDB(string sourcePath, string targPath)
        {
            // Without a keybag there is no manifest key to unwrap, so nothing is written, not even
            // an empty target.
            if (kb == null)
            {
                return;
            }

            if (!File.Exists(sourcePath))
            {
                return;
            }

            // When the plist has no manifest key, decrypt_aes stays null and the loop below copies
            // the source bytes unchanged into targPath.
            byte[] manifestKey = kb.ManifestKey;

            FileTool.DeleteFile(targPath, null);

            using (FileStream fr = File.OpenRead(sourcePath))
            {
                using (FileStream fw = File.Create(targPath))
                {
                    AES_CBC decrypt_aes = null;
                    if (manifestKey != null && kb != null)
                    {

                        // ManifestKey is a 4-byte little-endian header followed by the wrapped
                        // key. The header integer is passed as the class argument of
                        // UnwrapKeyForClass, and the remaining bytes are what gets unwrapped. For
                        // example, a 44-byte ManifestKey gives a 40-byte wrapped key.
                        int paddingLength = manifestKey.Length - 4;
                        byte[] paddingBytes = new byte[paddingLength];
                        Array.Copy(manifestKey, 4, paddingBytes, 0, paddingLength);

                        byte[] keyLenthByte = new byte[4];
                        Array.Copy(manifestKey, 0, keyLenthByte, 0, keyLenthByte.Length);
                        int keyLenth = LittleEndianBitConverter.ToInt32(keyLenthByte, 0);
                        byte[] aesKey = kb.UnwrapKeyForClass(keyLenth, paddingBytes);

                        // A failed unwrap returns here after File.Create has already run, so
                        // targPath is left as an empty file.
                        if (aesKey == null || aesKey.Length == 0)
                        {
                            return;
                        }

                        // Every AES_CBC decryption in this class uses a zero IV, so the unwrapped
                        // key alone decides the output.
                        decrypt_aes = new AES_CBC(aesKey, AES_CBC.ZERO_IV);
                    }
                    byte[] decBytes = null;
                    while (true)
                    {
                        // The buffer holds the whole file length, so the first Read normally takes
                        // the entire file and the second returns 0. That leaves decBytes holding
                        // the full plaintext, which is exactly what was written and what the
                        // padding step below measures.
                        byte[] outbuffer = new byte[fr.Length];
                        int readLen = fr.Read(outbuffer, 0, outbuffer.Length);
                        if (readLen <= 0)
                        {
                            break;
                        }
                        if (decrypt_aes != null)
                        {
                            decBytes = decrypt_aes.DecryptCBC(outbuffer, readLen);
                            outbuffer = decBytes;
                        }

                        if (outbuffer != null && outbuffer.Length > 0)
                        {
                            fw.Write(outbuffer, 0, outbuffer.Length);
                            fw.Flush();
                        }
                    }

                    //去掉padding
                    if (decrypt_aes != null)
                    {
                        if (decBytes != null && decBytes.Length > 0)
                        {
                            // Padding check: the last byte gives a count, and the tail is cut only
                            // when that many trailing bytes all equal it and the count is below
                            // 17, at most one AES block. Example: 48 decrypted bytes ending in
                            // five 0x05 bytes are truncated to 43.
                            byte dataPadding = decBytes[decBytes.Length - 1];
                            int paddingNum = dataPadding;
                            if (decBytes.Length >= paddingNum + 1)
                            {
                                byte[] paddingBytes = new byte[paddingNum];
                                Array.Copy(decBytes, decBytes.Length - paddingNum, paddingBytes, 0, paddingNum);

                                byte[] dataChkBytes = new byte[paddingNum];
                                for (int i = 0; i < paddingNum; i++)
                                {
                                    dataChkBytes[i] = dataPadding;
                                }

                                if (paddingNum < 17 && CompareBytes(paddingBytes, dataChkBytes))
                                {
                                    // SetLength can trim the written file directly because the
                                    // file content equals decBytes from the single full-length
                                    // read.
                                    fw.SetLength(decBytes.Length - paddingNum);//ok
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 加密manifest文件的接口
        /// kb密钥
        /// </summary>
        /// <param name="sourcePath"></param>
        /// <param name="targPath"></param>
        public override void EncryptManifestDB(string sourcePath, string targPath)
        {
            // Uses the same key derivation as DecryptManifestDB, with Encrypt in place of Decrypt.
            // No padding is trimmed or appended in this method, so the output is the bytes
            // EncryptCBC returns for the whole file.
            if (kb == null)
            {
                return;
            }
            byte[] manifestKey = kb.ManifestKey;
            FileTool.DeleteFile(targPath, null);

            using (FileStream fr = File.OpenRead(sourcePath))
            {
                using (FileStream fw = File.Create(targPath))
                {
                    AES_CBC decrypt_aes = null;
                    if (manifestKey != null && kb != null)
                    {

                        // Same layout as in DecryptManifestDB: the 4-byte header is the class
                        // argument, and the rest is the wrapped key.
                        int paddingLength = manifestKey.Length - 4;
                        byte[] paddingBytes = new byte[paddingLength];
                        Array.Copy(manifestKey, 4, paddingBytes, 0, paddingLength);

                        byte[] keyLenthByte = new byte[4];
                        Array.Copy(manifestKey, 0, keyLenthByte, 0, keyLenthByte.Length);
                        int keyLenth = LittleEndianBitConverter.ToInt32(keyLenthByte, 0);
                        byte[] aesKey = kb.UnwrapKeyForClass(keyLenth, paddingBytes);

                        if (aesKey == null || aesKey.Length == 0)
                        {
                            return;
                        }

                        decrypt_aes = new AES_CBC(aesKey, AES_CBC.ZERO_IV);
                    }
                    byte[] decBytes = null;
                    while (true)
                    {
                        byte[] outbuffer = new byte[fr.Length];
                        int readLen = fr.Read(outbuffer, 0, outbuffer.Length);
                        if (readLen <= 0)
                        {
                            break;
                        }
                        if (decrypt_aes != null)
                        {
                            // Same key and zero IV as decryption, so DecryptManifestDB can read
                            // this output back with the same keybag.
                            decBytes = decrypt_aes.EncryptCBC(outbuffer, readLen);
                            outbuffer = decBytes;
                        }

                        if (outbuffer != null && outbuffer.Length > 0)
                        {
                            fw.Write(outbuffer, 0, outbuffer.Length);
                            fw.Flush();
                        }
                    }
                }
            }
        }

        #region 密码验证与解密

        /// <summary>
        /// 验证用户密码是否正确
        /// </summary>
        /// <param name="password"></param>
        /// <returns></returns>
        public override bool VerifyPassword(string password)
        {
            // With no keybag this backup cannot be checked at all, which is recorded as
            // NotSupportVersion instead of a wrong password.
            if (kb == null)
            {
                RecordVerifyFailReason(VerifyFailReason.NotSupportVersion);
                return false;
            }

            bool checkSuccess = false;
            // An empty password is rejected before any cache or keybag work and recorded as
            // PasswordNull.
            if (string.IsNullOrEmpty(password))
            {
                RecordVerifyFailReason(VerifyFailReason.PasswordNull);
                return false;
            }
            try
            {
                // The cache, keyed by backup folder and password, may supply an earlier derived
                // dKey. If IsNeedReCheckPassword returns false and leaves checkSuccess false, the
                // method returns false without touching the keybag.
                var cachedConfig = ManifestCacheConfig.GetInstance();
                dKey = cachedConfig.GetKeyBag(backupFileDir, password);
                if (!cachedConfig.IsNeedReCheckPassword(backupFileDir, password, ref checkSuccess) && !checkSuccess)
                {
                    return false;
                }

                // The unlock can read and update dKey through the ref parameter. Only a dKey that
                // opened the keybag is written back to the cache.
                checkSuccess = kb.UnlockBackupKeybagWithPasscode(password, ref dKey);
                if (checkSuccess)
                {
                    cachedConfig.SetKeyBag(backupFileDir, password, dKey, this);
                }
            }
            catch (Exception)
            {
                // Any exception from the cache or the keybag counts as a failed check.
                checkSuccess = false;
            }


            // Storing the password is what lets CheckBasicInfo pass later, so extraction only
            // works after a successful VerifyPassword. A failure clears any earlier password,
            // which blocks extraction until a correct one is given.
            if (checkSuccess)
            {
                ManifestCacheConfig.GetInstance().SetDescryption(backupFileDir, this);
                this.password = password;
            }
            else
            {
                this.password = "";
            }

            return checkSuccess;
        }

        /// <summary>
        /// 按照域进行解密
        /// </summary>
        public override void DoDecription()
        {
            // Every exit raises the completed event, including the early ones, so listeners always
            // see the run end.
            if (!CheckBasicInfo())
            {
                OnProgressCompletedEvent();
                return;
            }

            if (!CheckRecordList())
            {
                OnProgressCompletedEvent();
                return;
            }

            // BuildTragetDir deletes and recreates the category folders, so output from an earlier
            // run in those folders is lost.
            BuildTragetDir();
            currentFile = 0;
            totalFiles = 0;
            // PrepareProgressInfo picks the known files and adds their number to totalFiles before
            // ExtractFileByDomain starts counting currentFile.
            List<MBFileRecord> limitRecords = PrepareProgressInfo();
            if (limitRecords != null && limitRecords.Count > 0)
            {
                ExtractFileByDomain(limitRecords);
                OnProgressCompletedEvent();
            }
            else
            {
                OnProgressCompletedEvent();
            }
        }

        /// <summary>
        /// 根据给定的MBFileRecord集合进行解密
        /// </summary>
        /// <param name="FileRecords"></param>
        public override void DoDecription(List<MBFileRecord> FileRecords)
        {
            // This check comes first, so a cancellation made before the call ends it at once with
            // a completed event.
            if (progressBreaked)
            {
                Trace.TraceInformation("Stop unlock backup files.");
                OnProgressCompletedEvent();
                return;
            }

            if (CheckBasicInfo())
            {
                List<MBFileRecord> sExtendRecords = new List<MBFileRecord>();
                bool isExMedia = false;
                // Media records are added to totalFiles up front. That way the progress fraction
                // covers both this loop and DecrypteMediaAndLibrary, which keeps incrementing the
                // same currentFile.
                if (MediaRecords != null && MediaRecords.Count > 0)
                {
                    isExMedia = true;
                }

                currentFile = 0;
                totalFiles = isExMedia ? FileRecords.Count + MediaRecords.Count : FileRecords.Count;

                foreach (var item in FileRecords)
                {
                    if (progressBreaked)
                    {
                        Trace.TraceInformation("Stop unlock backup files.");
                        break;
                    }

                    // Keys shorter than two characters cannot supply the prefix folder used below,
                    // so they are counted as done and skipped.
                    if (string.IsNullOrEmpty(item.key) || item.key.Length < 2)
                    {
                        currentFile++;
                        continue;
                    }

                    string sourceFilePath = "";
                    // In the newer layout each file sits under a folder named by the first two
                    // characters of its key, for example key ab12 at backupFileDir/ab/ab12. The
                    // older layout keeps every file directly in backupFileDir.
                    if (isOverTenVersion)
                    {
                        sourceFilePath = Path.Combine(backupFileDir, item.key.Substring(0, 2), item.key);
                    }
                    else
                    {
                        sourceFilePath = Path.Combine(backupFileDir, item.key);
                    }


                    // Records with no file in the backup are skipped without incrementing
                    // currentFile, so currentFile can end below totalFiles.
                    if (File.Exists(sourceFilePath))
                    {
                        // In incremental mode, records whose key is in CompareFileKeys are also
                        // queued for a second copy taken from earlier backup folders.
                        if (isIncrease && CompareFileKeys.FirstOrDefault(p => p == item.key) != null)
                        {
                            sExtendRecords.Add(item);
                        }

                        string targPath = "";
                        if (File.Exists(sourceFilePath))
                        {
                            if (isOverTenVersion)
                            {
                                targPath = Path.Combine(targetDir, item.key.Substring(0, 2), item.key);
                            }
                            else
                            {
                                targPath = Path.Combine(targetDir, item.key);
                            }
                        }
                        else
                        {
                            currentFile++;
                            continue;
                        }

                        // Rejects keys that would resolve outside targetDir, such as ones
                        // containing .. segments; these are counted as done.
                        if (!IsPathInsideDir(targetDir, targPath))
                        {
                            currentFile++;
                            continue;
                        }

                        // The prefix folder is created on demand because File.Create does not
                        // create missing directories.
                        if (isOverTenVersion && !Directory.Exists(Path.Combine(targetDir, item.key.Substring(0, 2))))
                        {
                            Directory.CreateDirectory(Path.Combine(targetDir, item.key.Substring(0, 2)));
                        }

                        // Existing outputs are left alone and counted, so a rerun into the same
                        // folder resumes instead of redoing work. Progress events fire only for
                        // files actually extracted.
                        if (File.Exists(targPath))
                        {
                            currentFile++;
                            continue;
                        }

                        ExtractSingleFileTotargetFile(item, sourceFilePath, targPath);
                        currentFile++;
                        OnProgressDetailEvent(currentFile, totalFiles);
                    }
                }

                // Second pass for queued records: each is looked up in earlier backup folders and
                // written under targetDir/PreviousDBs. This pass does not touch currentFile.
                if (sExtendRecords != null && sExtendRecords.Count > 0)
                {
                    foreach (var item in sExtendRecords)
                    {

                        if (progressBreaked)
                        {
                            Trace.TraceInformation("Stop unlock backup files.");
                            break;
                        }

                        if (string.IsNullOrEmpty(item.key) || item.key.Length < 2)
                        {
                            continue;
                        }

                        string sourceFilePath2 = "";
                        // The search starts from the folder that contains the backup and walks the
                        // ParentFolder chain. Without a chain, sourceFilePath2 stays empty and
                        // File.Exists rejects it.
                        if (BackupFolderModel.ParentFolder != null)
                        {
                            string pathParent = System.IO.Path.GetDirectoryName(backupFileDir);
                            sourceFilePath2 = GetParentFolders2(pathParent, item.key, BackupFolderModel.ParentFolder);
                        }

                        string targPath2 = "";
                        if (File.Exists(sourceFilePath2))
                        {
                            if (!Directory.Exists(Path.Combine(targetDir, "PreviousDBs")))
                            {
                                Directory.CreateDirectory(Path.Combine(targetDir, "PreviousDBs"));
                            }
                            // Copies are named by their key and placed flat under PreviousDBs,
                            // even in the two-character layout.
                            targPath2 = Path.Combine(targetDir, "PreviousDBs", item.key);

                            if (!IsPathInsideDir(Path.Combine(targetDir, "PreviousDBs"), targPath2))
                            {
                                continue;
                            }

                            if (File.Exists(targPath2))
                            {
                                continue;
                            }

                            ExtractSingleFileTotargetFile(item, sourceFilePath2, targPath2);
                        }

                    }
                }

                //解密照片和媒体库
                if (isExMedia)
                {
                    // Media uses its own key and records, and runs after all file records so it
                    // continues the same progress count.
                    DecrypteMediaAndLibrary();
                }

                OnProgressCompletedEvent();
            }
            else
            {
                // An incomplete setup (no plist or keybag, no verified password, or no usable
                // targetDir) is reported as an error instead of a completion.
                OnProgressErrorEvent();
            }

        }

        /// <summary>
        /// Fixed list of record keys that receive the extra PreviousDBs pass in incremental mode.
        /// Matching is an exact, case-sensitive string comparison against MBFileRecord.key.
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
        /// 根据域进行解密
        /// </summary>
        /// <param name="domainName"></param>
        public void DecryptByDomain(string domainName)
        {
            // A failed record load still raises the completed event, so callers cannot tell it
            // apart from an empty domain.
            if (!CheckRecordList())
            {
                OnProgressCompletedEvent();
                return;
            }

            // Domains are matched by prefix: a domainName of AppDomain selects every domain
            // starting with it. The query is deferred, so each Count() and the foreach re-run the
            // filter over mbFileRecordList.
            var filterRecords = mbFileRecordList.Where<MBFileRecord>(m => m.Domain.StartsWith(domainName));
            if (filterRecords != null && filterRecords.Count() > 0)
            {
                totalFiles = filterRecords.Count();
                currentFile = 0;
                foreach (var item in filterRecords)
                {
                    // currentFile grows before the cancellation check, and cancellation only skips
                    // work. The loop therefore walks the remaining records silently, without
                    // progress events.
                    currentFile++;

                    if (progressBreaked)
                    {
                        continue;
                    }

                    // Files go into a folder named after the domain under targetDir, each named by
                    // the last segment of its path.
                    ExtractSingleFile(item, Path.Combine(targetDir, domainName));
                    OnProgressMessageEvent(item.Path);
                    OnProgressDetailEvent(currentFile, totalFiles);
                }
            }
            OnProgressCompletedEvent();
        }

        /// <summary>
        /// 根据枚举的文件域进行解密
        /// </summary>
        /// <param name="domain"></param>
        public void DecryptByDomain(FileDomain domain)
        {
            // The enum member's name is used as the domain prefix.
            DecryptByDomain(domain.ToString());
        }

        /// <summary>
        /// 解密单个文件
        /// </summary>
        /// <param name="sourePath"></param>
        /// <returns></returns>
        public bool DecryptSingleFile(string sourePath)
        {
            if (string.IsNullOrEmpty(sourePath))
            {
                return false;
            }

            // If targetDir names an existing file, it is read as a SQLite manifest database;
            // otherwise the MBDB reader is used on the backup folder. A load failure leaves the
            // list null, and the call returns false.
            if (mbFileRecordList == null)
            {
                try
                {
                    string manifestFile= targetDir;
                    if (File.Exists(manifestFile))
                    {
                        mbFileRecordList = ManifestExtractService.mbdb.ReadMBSqliteDB(manifestFile, null);                       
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

            // The comparison is an exact string match against backupFileDir joined with the key.
            // sourePath must therefore be built the same way and use the flat layout. The first
            // match wins.
            var filterRecords = mbFileRecordList.Where<MBFileRecord>(m => Path.Combine(backupFileDir, m.key) == sourePath);
            if (filterRecords != null && filterRecords.Count() > 0)
            {
                var findRecord = filterRecords.First();
                DecryptSingleFile(findRecord);
                // Returns true once a record is found, whatever the extraction itself does.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 解密单个文件
        /// </summary>
        /// <param name="record"></param>
        public void DecryptSingleFile(MBFileRecord record)
        {
            // Output goes to targetDir/SingleFile, named by the last segment of the record's path.
            ExtractSingleFile(record, Path.Combine(targetDir, "SingleFile"));
        }

        /// <summary>
        /// 解密单个文件
        /// </summary>
        /// <param name="record"></param>
        /// <param name="sourcePath"></param>
        /// <param name="targetPath"></param>
        /// <param name="isMbfile"></param>
        public void DecryptSingleFile(MBFileRecord record,string sourcePath,string targetPath, bool isMbfile=true)
        {
            // true decrypts with the record's wrapped key through the keybag. false uses the media
            // key in keys and ignores record.
            if (isMbfile)
            {
                 ExtractSingleFileTotargetFile(record, sourcePath, targetPath);
            }
            else
            {
                ExtractMediaFileTotargetFile( sourcePath, targetPath);
            }
        }

        #endregion

        //获取备份所在文件件的manifest.plist和Keybag
        private void GetManifestAndKeybag()
        {
            // If either the folder or Manifest.plist is missing, manifestDic and kb stay null, and
            // every later check treats the backup as unusable.
            if (!string.IsNullOrEmpty(backupFileDir))
            {
                string manifestPath = Path.Combine(backupFileDir, "Manifest.plist");
                if (File.Exists(manifestPath))
                {
                    manifestDic = (Dictionary<string, object>)PListReadWrite.readPlist(manifestPath);
                    if (manifestDic != null)
                    {
                        kb = new Keybag(manifestDic);
                    }
                }
            }
        }

        //检查manifest返回的值更密钥是否正确
        private bool CheckBasicInfo()
        {
            // Checks run in a fixed order: the plist and keybag from the constructor, then the
            // password stored by a successful VerifyPassword, then an output folder. The folder is
            // created here if missing, and a folder that cannot be created fails the check.
            if (manifestDic == null)
            {
                return false;
            }

            if (kb == null)
            {
                return false;
            }

            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            if (string.IsNullOrEmpty(targetDir))
            {
                return false;
            }

            if (!Directory.Exists(targetDir))
            {
                try
                {
                    Directory.CreateDirectory(targetDir);
                }
                catch
                {
                    return false;
                }
            }
            return true;
        }

        //准备解密的数据
        private List<MBFileRecord> PrepareProgressInfo()
        {
            // Selects regular files outside app domains whose paths match one of nine known
            // locations, adding one to totalFiles per pick. totalFiles is not reset here, so the
            // picks add to any earlier value. Returns null, not an empty list, when no records are
            // loaded.
            if (mbFileRecordList != null && mbFileRecordList.Count > 0)
            {
                List<MBFileRecord> result = new List<MBFileRecord>();
                foreach (var m in mbFileRecordList)
                {
                    // The AppDomain test is a substring match, so any domain containing that text
                    // is excluded.
                    if (!m.Domain.Contains("AppDomain") && !m.is_directory() && m.is_regular_file())
                    {
                        // DCIM/100APPLE and SMS attachments match anywhere in the path, the
                        // database files only at its end. ExtractFileByDomain routes with the same
                        // tests in the same order, so every selected record lands in one folder.
                        if (m.Path.Contains("DCIM/100APPLE"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.Contains("Library/SMS/Attachments"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/SMS/sms.db"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/Notes/notes.sqlite"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/Voicemail/voicemail.db"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/Safari/Bookmarks.db"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/Calendar/Calendar.sqlitedb"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/CallHistory/call_history.db"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                        else if (m.Path.EndsWith("Library/AddressBook/AddressBook.sqlitedb"))
                        {
                            totalFiles++;
                            result.Add(m);
                        }
                    }
                }

                return result;
            }
            else
            {
                return null;
            }
        }

        //实际的分类解密方法
        private void ExtractFileByDomain(List<MBFileRecord> fileRecordList)
        {
            if (fileRecordList != null && fileRecordList.Count > 0)
            {
                foreach (var file in fileRecordList)
                {
                    // currentFile grows even for cancelled iterations, while cancelled iterations
                    // skip extraction and both progress events.
                    currentFile++;

                    if (progressBreaked)
                    {
                        continue;
                    }

                    // The first matching test wins. Camera and attachment files get their own
                    // folders, and every known database goes to SqliteFiles.
                    if (file.Path.Contains("DCIM/100APPLE"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "CameraRoll"));
                    }
                    else if (file.Path.Contains("Library/SMS/Attachments"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "MessageAttachments"));
                    }
                    else if (file.Path.EndsWith("Library/SMS/sms.db"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/Notes/notes.sqlite"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/Voicemail/voicemail.db"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/Safari/Bookmarks.db"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/Calendar/Calendar.sqlitedb"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/CallHistory/call_history.db"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }
                    else if (file.Path.EndsWith("Library/AddressBook/AddressBook.sqlitedb"))
                    {
                        ExtractSingleFile(file, Path.Combine(targetDir, "SqliteFiles"));
                    }

                    OnProgressMessageEvent(file.Path);
                    OnProgressDetailEvent(currentFile, totalFiles);
                }
            }

        }

        //提取某个文件
        private void ExtractSingleFile(MBFileRecord record, string targetDir)
        {
            // Output is named by the path's last segment only, so two records with the same file
            // name in different folders map to one target. File.Create then replaces the earlier
            // file.
            string fileName = GetRecordName(record);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            // The name is cleaned before it is joined, so the containment check below sees the
            // final path.
            fileName = ReplaceSpecialChar(fileName);

            string targFilePath = Path.Combine(targetDir, fileName);
            // The source is always looked up flat under backupFileDir, without the two-character
            // prefix folder used in DoDecription(List).
            string sourceFilePath = Path.Combine(backupFileDir, record.key);

            if (!IsPathInsideDir(targetDir, targFilePath))
            {
                return;
            }

            if (!File.Exists(sourceFilePath))
            {
                return;
            }

            using (FileStream fr = File.OpenRead(sourceFilePath))
            {
                using (FileStream fw = File.Create(targFilePath))
                {
                    AES_CBC decrypt_aes = null;
                    // Records without an Encryption_Key are copied unchanged. Otherwise the key's
                    // first four bytes are dropped and the rest is unwrapped for the record's own
                    // ProtectionClass, not for a header value as with the manifest key.
                    if (record.Encryption_Key != null && kb != null)
                    {

                        int paddingLength = record.Encryption_Key.Length - 4;
                        byte[] paddingBytes = new byte[paddingLength];
                        Array.Copy(record.Encryption_Key, 4, paddingBytes, 0, paddingLength);
                        byte[] aesKey = kb.UnwrapKeyForClass(record.ProtectionClass, paddingBytes);

                        if (aesKey == null || aesKey.Length == 0)
                        {
                            return;
                        }

                        decrypt_aes = new AES_CBC(aesKey, AES_CBC.ZERO_IV);
                    }

                    byte[] decBytes = null;
                    while (true)
                    {
                        // As in DecryptManifestDB, one full-length read normally holds the whole
                        // file, so decBytes ends up equal to everything written.
                        byte[] outbuffer = new byte[fr.Length];
                        int readLen = fr.Read(outbuffer, 0, outbuffer.Length);
                        if (readLen <= 0)
                        {
                            break;
                        }
                        if (decrypt_aes != null)
                        {
                            decBytes = decrypt_aes.DecryptCBC(outbuffer, readLen);
                            outbuffer = decBytes;
                        }

                        if (outbuffer != null && outbuffer.Length > 0)
                        {
                            fw.Write(outbuffer, 0, outbuffer.Length);
                            fw.Flush();
                        }
                    }

                    //去掉padding
                    if (decrypt_aes != null)
                    {
                        if (decBytes != null && decBytes.Length > 0)
                        {
                            // Same padding rule as in DecryptManifestDB: the trailing count must
                            // be below 17 and every padding byte must equal it before the file is
                            // shortened.
                            byte dataPadding = decBytes[decBytes.Length - 1];
                            int paddingNum = dataPadding;
                            if (decBytes.Length >= paddingNum + 1)
                            {
                                byte[] paddingBytes = new byte[paddingNum];
                                Array.Copy(decBytes, decBytes.Length - paddingNum, paddingBytes, 0, paddingNum);

                                byte[] dataChkBytes = new byte[paddingNum];
                                for (int i = 0; i < paddingNum; i++)
                                {
                                    dataChkBytes[i] = dataPadding;
                                }

                                if (paddingNum < 17 && CompareBytes(paddingBytes, dataChkBytes))
                                {
                                    fw.SetLength(decBytes.Length - paddingNum);//ok
                                }
                            }
                        }
                    }
                }
            }
        }

        //提取某个文件
        private void ExtractSingleFileTotargetFile(MBFileRecord record, string sourcePath, string targetPath)
        {
            if (!File.Exists(sourcePath))
            {
                return;
            }

            // Stays true until writing and padding trimming finish. If an exception escapes, the
            // partly written target is deleted below, so a rerun, which skips existing outputs,
            // tries that file again.
            bool fileIsEmpty = true;
            try
            {
                // Opened with FileShare.ReadWrite so the read can proceed while another handle has
                // the file open. The stream itself requests only read access to the source.
                using (FileStream fr = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (FileStream fw = File.Create(targetPath))
                    {
                        AES_CBC decrypt_aes = null;
                        if (record.Encryption_Key != null && kb != null)
                        {

                            // Same key handling as ExtractSingleFile: four header bytes are
                            // dropped and the rest is unwrapped for the record's ProtectionClass.
                            int paddingLength = record.Encryption_Key.Length - 4;
                            byte[] paddingBytes = new byte[paddingLength];
                            Array.Copy(record.Encryption_Key, 4, paddingBytes, 0, paddingLength);
                            byte[] aesKey = kb.UnwrapKeyForClass(record.ProtectionClass, paddingBytes);

                            if (aesKey == null || aesKey.Length == 0)
                            {
                                fw.Dispose();
                                FileTool.DeleteFile(targetPath, null);
                                return;
                            }

                            decrypt_aes = new AES_CBC(aesKey, AES_CBC.ZERO_IV);
                        }

                        byte[] decBytes = null;
                        while (true)
                        {
                            byte[] outbuffer = new byte[fr.Length];

                            int readLen = 0;

                            // A read error is passed to the outer handler, which removes the
                            // partly written target.
                            try
                            {
                                readLen = fr.Read(outbuffer, 0, outbuffer.Length);
                            }
                            catch
                            {
                                throw;
                            }
                            if (readLen <= 0)
                            {
                                break;
                            }
                            if (decrypt_aes != null)
                            {
                                decBytes = decrypt_aes.DecryptCBC(outbuffer, readLen);
                                outbuffer = decBytes;
                            }

                            if (outbuffer != null && outbuffer.Length > 0)
                            {
                                fw.Write(outbuffer, 0, outbuffer.Length);
                                fw.Flush();
                            }
                        }

                        //去掉padding
                        if (decrypt_aes != null)
                        {
                            if (decBytes != null && decBytes.Length > 0)
                            {
                                // Padding is trimmed with the same rule as in ExtractSingleFile.
                                byte dataPadding = decBytes[decBytes.Length - 1];
                                int paddingNum = dataPadding;
                                if (decBytes.Length >= paddingNum + 1)
                                {
                                    byte[] paddingBytes = new byte[paddingNum];
                                    Array.Copy(decBytes, decBytes.Length - paddingNum, paddingBytes, 0, paddingNum);
                                    byte[] dataChkBytes = new byte[paddingNum];
                                    for (int i = 0; i < paddingNum; i++)
                                    {
                                        dataChkBytes[i] = dataPadding;
                                    }
                                    if (paddingNum < 17 && CompareBytes(paddingBytes, dataChkBytes))
                                    {
                                        fw.SetLength(decBytes.Length - paddingNum);//ok
                                    }
                                }
                            }
                        }

                        fileIsEmpty = false;
                    }
                }
            }
            catch(Exception ex)
            {
                // The exception is only logged; fileIsEmpty is still true, so the target is
                // removed after this block.
                Trace.TraceInformation("Extract source path:" + sourcePath);
                Trace.TraceInformation("Extract target path:" + targetPath);
                Trace.TraceInformation("ExtractSingleFileTotargetFile file exception:" + ex.Message);
            }

            if (fileIsEmpty)
            {
                FileTool.DeleteFile(targetPath, null);
            }
        }

        //根据目录字符串创建对应的文件夹
        private void BuildTragetDir()
        {
            // Without targetDir nothing is created, and CheckBasicInfo has already rejected that
            // case on the DoDecription path.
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
        /// 检查下记录是否存在，不存在就重新创建
        /// </summary>
        /// <returns></returns>
        private bool CheckRecordList()
        {
            // Only a null list triggers a load, because Count is never negative. ReadMBDB failures
            // become null, and the check then returns false.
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

        //创建目录文件夹
        private void BuildDir(string dirPath)
        {
            // An existing folder is deleted recursively before being recreated, so each run starts
            // these folders empty. Errors in either step are swallowed, and File.Create fails
            // later if the folder is still missing.
            string realPath = Path.Combine(targetDir, dirPath);
            if (Directory.Exists(realPath))
            {
                try
                {
                    DirectoryInfo dr = new DirectoryInfo(realPath);
                    dr.Delete(true);
                }
                catch
                {

                }
            }

            try
            {
                Directory.CreateDirectory(realPath);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Looks for the file in each folder of the ParentFolder chain, nearest first, using the
        /// same two-character layout rule as the current backup. Returns the first existing path,
        /// or the candidate from the last folder when none exists, so callers must still test
        /// File.Exists. Example: chain A then B with the file only in B returns
        /// backupDir/B/ab/ab12.
        /// </summary>
        private string GetParentFolders2(string backupDir, string path, ParentFolderModel parentFolder)
        {
            string sourceFilePath2 = "";
            if (isOverTenVersion)
            {
                sourceFilePath2 = Path.Combine(backupDir, parentFolder.FolderName, path.Substring(0, 2), path);
            }
            else
            {
                sourceFilePath2 = Path.Combine(backupDir, parentFolder.FolderName, path);
            }

            if (!File.Exists(sourceFilePath2) && parentFolder.ParentFolder != null)
            {
                sourceFilePath2 = GetParentFolders2(backupDir, path, parentFolder.ParentFolder);
            }
            return sourceFilePath2;
        }

        /// <summary>
        /// Same chain walk as GetParentFolders2, but with the path joined flat. It serves media
        /// LocalPath values, which already carry their own subfolders.
        /// </summary>
        private string GetParentFolders1(string backupDir, string path, ParentFolderModel parentFolder)
        {
            string sourceFilePath2 = "";
            sourceFilePath2 = Path.Combine(backupDir, parentFolder.FolderName, path);

            if (!File.Exists(sourceFilePath2) && parentFolder.ParentFolder != null)
            {
                sourceFilePath2 = GetParentFolders1(backupDir, path, parentFolder.ParentFolder);
            }
            return sourceFilePath2;
        }

        /// <summary>
        /// Both paths are made absolute, which resolves .. segments. The base gets a trailing
        /// separator, so a sibling such as out2 is not taken as inside out. The comparison is
        /// ordinal and case-sensitive, and any path that throws during normalisation returns false.
        /// </summary>
        private bool IsPathInsideDir(string baseDir, string path)
        {
            try
            {
                string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDir) ? "." : baseDir);
                if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    basePath += Path.DirectorySeparatorChar;
                }
                string fullPath = Path.GetFullPath(path);
                return fullPath.StartsWith(basePath, StringComparison.Ordinal);
            }
            catch
            {
                return false;
            }
        }

        private string GetRecordName(MBFileRecord record)
        {
            // Returns the text after the last slash: a path Media/DCIM/100APPLE/IMG_0001.JPG gives
            // IMG_0001.JPG. A path with no slash is returned whole, and an empty path gives an
            // empty name, which callers skip.
            string name = record.Path;
            if (string.IsNullOrEmpty(name))
            {
                return "";
            }
            if (!name.Contains("/"))
            {
                return name;
            }
            return name.Substring(name.LastIndexOf("/") + 1);
        }

        #region 加密的照片与媒体库

        public void DecrypteMediaAndLibrary()
        {
            // A cancellation made before this call raises completion here. A cancellation during
            // the loop only breaks, and the caller raises completion.
            if (progressBreaked)
            {
                Trace.TraceInformation("Stop unlock backup files.");
                OnProgressCompletedEvent();
                return;
            }

            // parentFolder
            string parentPahth = Path.GetDirectoryName(backupFileDir);


            // MediaRecords must be non-null here; DoDecription(List) calls this only when it has
            // entries.
            foreach (var item in MediaRecords)
            {

                if (progressBreaked)
                {
                    Trace.TraceInformation("Stop unlock backup files.");
                    break;
                }

                string sourcePath = "";
                // LocalPath is resolved against the folder above the backup. If it is absent
                // there, the ParentFolder chain is searched with flat paths.
                sourcePath = Path.Combine(parentPahth, item.LocalPath);

                if (!File.Exists(sourcePath) && BackupFolderModel.ParentFolder != null)
                {
                    sourcePath = GetParentFolders1(parentPahth, item.LocalPath, BackupFolderModel.ParentFolder);
                }

                string targPath = "";
                if (File.Exists(sourcePath))
                {
                    // The target keeps LocalPath minus its first segment: abc\Media\x.jpg becomes
                    // Media\x.jpg under targetDir. With no backslash, IndexOf gives -1 and the
                    // whole path is kept.
                    string subTragetPath = item.LocalPath.Substring(item.LocalPath.IndexOf('\\') + 1, item.LocalPath.Length - item.LocalPath.IndexOf('\\') - 1);
                    targPath = Path.Combine(targetDir, subTragetPath);
                }
                else
                {
                    // Missing media still advances currentFile, so the shared count keeps pace
                    // with the totalFiles set in DoDecription(List).
                    currentFile++;
                    continue;
                }

                if (!IsPathInsideDir(targetDir, targPath))
                {
                    currentFile++;
                    continue;
                }

                // Media keep nested subfolders, so the whole parent chain is created before
                // File.Create.
                string targDir = Path.GetDirectoryName(targPath);
                if (!Directory.Exists(targDir))
                {
                    Directory.CreateDirectory(targDir);
                }

                // As with file records, existing outputs are skipped and counted so reruns resume.
                if (File.Exists(targPath))
                {
                    currentFile++;
                    continue;
                }

                ExtractMediaFileTotargetFile(sourcePath, targPath);
                currentFile++;
                OnProgressDetailEvent(currentFile, totalFiles);
            }
        }

        //提取某个文件
        private void ExtractMediaFileTotargetFile(string sourcePath, string targetPath)
        {
            if (!File.Exists(sourcePath))
            {
                return;
            }

            try
            {
                using (FileStream fr = new FileStream(sourcePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (FileStream fw = File.Create(targetPath))
                    {
                        AES_Tool decrypt_aes = null;
                        // Media decryption uses the key in keys, not the keybag. Only a 32-byte
                        // key enables it; anything else copies the bytes unchanged, and no padding
                        // is trimmed afterwards.
                        if (keys != null && keys.Length == 32)
                        {
                            decrypt_aes = new AES_Tool(keys, AES_Tool.ZERO_IV);
                        }

                        byte[] decBytes = null;
                        bool fileIsSmall = false;
                        while (true)
                        {
                            byte[] outbuffer = new byte[fr.Length];
                            // Chunk size depends on file length: over 512000 bytes reads 512000 at
                            // a time, 102401 to 512000 reads 204800, and up to 102400 reads 20480.
                            // For example, a 300000-byte file is read as 204800 and then 95200
                            // bytes.
                            if (fr.Length > 512000)
                            {
                                outbuffer = new byte[512000];
                            }
                            else if (fr.Length <= 512000 && fr.Length > 102400)
                            {
                                outbuffer = new byte[204800];
                            }
                            else if (fr.Length <= 102400)
                            {
                                fileIsSmall = true;
                                outbuffer = new byte[20480];
                            }

                            int readLen = 0;
                            try
                            {
                                readLen = fr.Read(outbuffer, 0, outbuffer.Length);
                            }
                            catch
                            {
                                // A read error is passed to the outer handler, which removes the
                                // partly written target.
                                throw;
                            }
                            if (readLen <= 0)
                            {
                                break;
                            }
                            if (decrypt_aes != null)
                            {
                                decBytes = decrypt_aes.DecryptCBC(outbuffer, readLen);
                                if (fileIsSmall)
                                {
                                    outbuffer = decBytes;
                                }
                                else
                                {
                                    outbuffer = decBytes;
                                }
                            }

                            if (outbuffer != null && outbuffer.Length > 0)
                            {
                                fw.Write(outbuffer, 0, decrypt_aes != null ? outbuffer.Length : readLen);
                                fw.Flush();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged, and the partly written target file is removed.
                Trace.TraceInformation("Extract source path:" + sourcePath);
                Trace.TraceInformation("Extract target path:" + targetPath);
                Trace.TraceInformation("ExtractSingleFileTotargetFile file exception:" + ex.Message);
                FileTool.DeleteFile(targetPath, null);
            }
        }

        #endregion

        public void CancelProgress()
        {
            // Sets the flag that every extraction loop checks between files, so the file in
            // progress finishes first. No method of this class resets it, so later extraction
            // calls on this instance stop at once. The keybag is told to cancel as well.
            progressBreaked = true;
            if (kb != null)
            {
                kb.CancelProgress();
            }
        }

    }
}
