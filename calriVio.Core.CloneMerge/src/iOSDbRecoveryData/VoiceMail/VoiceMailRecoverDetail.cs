/*
 * Copies voicemail attachment files from a source backup into a target backup and records them in
 * the target's file index, with one override for each pairing of source and target backup layouts.
 * Every transfer loads the HomeDomain records of both backups through ManifestManage, matches
 * source records by path fragment, copies each backing file unless the target already has it, and
 * gathers new index records. Targets that keep files directly under the backup root get their
 * whole HomeDomain list rebuilt, re-hashed and written by WriteNewBackupItemMbdbFiles. Targets
 * that keep files in two-character subfolders only get new records appended through
 * InsertManifestDB. The Insert overrides build records from local files instead, and
 * UpdateDataManifest refreshes one fixed index entry in each backup.
 */
using PhoneTrans.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.BackupDecryption;
using calriVio.Core.Backup.DataExtract;
using calriVio.Utilities.FileOperation;
using calriVio.DB.iOSModel;
using calriVio.DB.Manifest;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.VoiceMail
{
    class VoiceMailRecoverDetail : RecoverDetailBase
    {
        /// <summary>
        /// Every index lookup in this class filters on this domain, and records built by
        /// CreateInsertAttachmentFileRecord are created in it, so records from other domains are
        /// never read or written.
        /// </summary>
        const string _voiceMailDomainName = "HomeDomain";
        /// <summary>
        /// Leaves _sourceDeviceDb unassigned. The transfer methods read the source backup, so they
        /// need the three-argument constructor, while UpdateDataManifest checks for a null source
        /// and skips it.
        /// </summary>
        public VoiceMailRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase)
            : base(true)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dALBase;
        }

        public VoiceMailRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase)
            : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        protected override void TransferAttachmentFiles()
        {
            // In attaDataDic each key is a path fragment searched for in source record paths, and
            // each value is the fragment that replaces it in the target path.
            Dictionary<string, string> dic = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:Merge VoiceMail copy attachement files");
            if (dic == null || dic.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get sourcebackup mbdb file.");
            // A null list is treated as a failed index read and ends the method before any file is
            // copied.
            List<MBFileRecord> sourceMbFileList = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileList = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));

            if(sourceMbFileList == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return;
            }

            if(targetMbFileList == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }

            using (var enumer = dic.GetEnumerator())
            {
                while (enumer.MoveNext())
                {
                    var item = enumer.Current;
                    // The match is a substring test, so one key can select several records. For
                    // example, key "1" matches both "Library/Voicemail/1.x" and
                    // "Library/Voicemail/10.x", and both get copied.
                    var recordList = sourceMbFileList.FindAll(p =>
                    p.Path.Contains(item.Key));
                    if (recordList == null || recordList.Count == 0) continue;

                    foreach (var record in recordList)
                    {
                        if (record == null)
                            continue;

                        string sourceFile = _sourceDeviceDb.GetSourceFilePath(record.key, record);
                        // String.Replace swaps every occurrence of the key. With key
                        // "Voicemail/12" and value "Voicemail/40", "Library/Voicemail/12.x"
                        // becomes "Library/Voicemail/40.x".
                        string fullPath = record.Path.Replace(item.Key, item.Value);
                        // The new record carries the rewritten path, and its key is the file name
                        // used under the target backup root.
                        var tmbFileRecord = ManifestManage.Instence.CreateMBFileRecordObject(record, fullPath);

                        string targetFile = System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, tmbFileRecord.key);
                        // An existing target file is neither overwritten nor indexed again, so
                        // rerunning the merge does not duplicate anything.
                        if (File.Exists(targetFile)) continue;

                        int result = FileTool.CopyFile(sourceFile, targetFile, null);
                        // Any nonzero result from CopyFile leaves the inner loop for the current
                        // key. The outer loop then moves on to the next key.
                        if (result != 0)
                        {
                            if (result != FileTool.DiskFullError) break;
                            // ERROR_DISK_FULL = -39,  磁盘满
                            Trace.TraceInformation("Copy voicemail attache failed.disk space fill.");
                            break;
                        }

                        // A record is queued only when the target has none with the same Path and
                        // Domain, which keeps the list free of duplicate entries.
                        if (targetMbFileList.Find(t => t.Path == tmbFileRecord.Path && t.Domain == tmbFileRecord.Domain) == null)
                        {
                            targetMbFileList.Add(tmbFileRecord);
                        }
                    }
                }
            }

            // Records whose Path contains "Voicemail" (case-sensitive) are taken out and appended
            // again in path order. For example, [A, Voicemail/b, C, Voicemail/a] becomes [A, C,
            // Voicemail/a, Voicemail/b].
            List<MBFileRecord> voiceMailSysList = targetMbFileList.FindAll(t => t.Path.Contains("Voicemail")).OrderBy(s => s.Path).ToList();
            for (int i = 0; i < voiceMailSysList.Count; i++)
            {
                targetMbFileList.Remove(voiceMailSysList[i]);
            }

            try
            {
                foreach (var item in voiceMailSysList)
                {
                    var filePath = System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, item.key);
                    if (File.Exists(filePath))
                    {
                        // The value returned for the file on disk is compared with the stored
                        // DataHash. The record takes the new value whenever the two differ, so
                        // copied or changed files are indexed with their current content.
                        try
                        {
                            var hashcode = ManifestManage.Instence.UpdateMBDBContentFileInfo(filePath, item);
                            if (item.DataHash != hashcode)
                            {
                                item.DataHash = hashcode;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Transfer voiceMail attachment failed.Message:" + ex.ToString());
                        }
                    }

                    // Each record is appended back unless one with the same key is already
                    // present. If two Voicemail records share a key, only the first one survives.
                    if (targetMbFileList.Find(t => t.key == item.key) == null)
                    {
                        targetMbFileList.Add(item);
                    }
                }
            }catch(Exception ex)
            {
                Trace.TraceInformation("Transfer voiceMail attachment failed.Message:" + ex.ToString());
            }

            // Passes the complete HomeDomain list, pre-existing records included, and not just the
            // additions.
            WriteNewBackupItemMbdbFiles(targetMbFileList, _targetDeviceDb.QueryBackupPath);
        }

        protected override void TransferAttachmentHightToHight()
        {
            // Here the attachments come as a plain list of fragments, not a map. Matched records
            // therefore keep their source Path and key unchanged in the target.
            List<string> dic = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentLowToHight method.Merge voiceMail copy attachement files");
            if (dic == null || dic.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get sourcebackup mbdb file.");
            List<MBFileRecord> sourceMbFileList = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileList = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));

            // Collects records across all fragments. Entries are deduplicated by key, so a record
            // matched by two fragments is queued once.
            List<MBFileRecord> targetAddmbFileList = new List<MBFileRecord>();

            if (sourceMbFileList == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return;
            }

            if (targetMbFileList == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }

            foreach (var item in dic)
            {
                var sourceItems = sourceMbFileList.FindAll(p =>
                p.Path.Contains(item));
                if (sourceItems == null || sourceItems.Count == 0) continue;

                foreach (var record in sourceItems)
                {
                    if (record == null)
                        continue;

                    string sourceFile = _sourceDeviceDb.GetSourceFilePath(record.key, record);
                    // The newer layout stores each file in a subfolder named by the first two
                    // characters of its key. For example, key "ab34..." is written to
                    // <backup>/ab/ab34...
                    string targetFile = System.IO.Path.Combine(System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, record.key.Substring(0,2)), record.key);
                    if (System.IO.File.Exists(targetFile)) continue;
                    // The source record object itself is what gets inserted into the target index
                    // below, so this change is carried into the target record.
                    if (_sourceDeviceDb.IsEncrypt) record.fileByte = null;
                    int result = FileTool.CopyFile(sourceFile, targetFile, null);
                    if (result != 0)
                    {
                        if (result != FileTool.DiskFullError) break;
                        // ERROR_DISK_FULL = -39,  磁盘满
                        Trace.TraceInformation("TransferAttachmentLowToHight method.Copy voicemail attache failed.disk space fill.");
                        break;
                    }

                    // When the target already indexes the same Path, the file is still copied but
                    // the index entry is left as it was, and only an error is traced.
                    if (targetMbFileList.Find(t => t.Path == record.Path) == null)
                    {
                        if(targetAddmbFileList.Find(mbob => mbob.key == record.key) == null)
                        {
                            targetAddmbFileList.Add(record);
                        }
                    }
                    else
                    {
                        Trace.TraceError("VoviceMail file has been modified,but manifest db not update.");
                    }
                }
            }

            // This insert runs once after all fragments, passing every record gathered.
            try
            {
                if (targetAddmbFileList.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, targetAddmbFileList);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("TransferAttachmentLowToHight method.Transfer Voicemail attachment failed.Message:" + ex.ToString());
            }
        }

        protected override void TransferAttachmentHightToLow()
        {
            Dictionary<string, string> dic = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToLow method.Merge Voicemail copy attachement files");
            if (dic == null || dic.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get targeBackup mbdb file.");
            // Unlike TransferAttachmentFiles, a null or empty source list only skips copying. The
            // Voicemail re-hash and the full write below still run on the target.
            List<MBFileRecord> sourceMbFileList = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));

            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileList = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));

            if (targetMbFileList == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }

            if (sourceMbFileList != null && sourceMbFileList.Count > 0)
            {
                using (var enumer = dic.GetEnumerator())
                {
                    while (enumer.MoveNext())
                    {
                        var item = enumer.Current;
                        var recordList = sourceMbFileList.FindAll(p =>
                        p.Path.Contains(item.Key) && p.Domain == _voiceMailDomainName);
                        if (recordList == null || recordList.Count == 0) continue;

                        foreach (var record in recordList)
                        {
                            if (record == null)
                                continue;

                            string sourceFile = _sourceDeviceDb.GetSourceFilePath(record.key, record);
                            string fullPath = record.Path.Replace(item.Key, item.Value);
                            var tmbFileRecord = ManifestManage.Instence.CreateMBFileRecordObject(record, fullPath);

                            // The target here uses the flat layout, with files placed directly
                            // under the backup root by key.
                            string targetFile = System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, tmbFileRecord.key);
                            if (File.Exists(targetFile)) continue;

                            var result = FileTool.CopyFile(sourceFile, targetFile, null);
                            if (result != 0)
                            {
                                if (result != FileTool.DiskFullError) break;
                                Trace.TraceInformation("TransferAttachmentHightToLow method.Copy voicemail attache failed.disk space fill.");
                                break;
                            }

                            if (targetMbFileList.Find(t => t.Path == tmbFileRecord.Path && t.Domain == tmbFileRecord.Domain) == null)
                            {
                                targetMbFileList.Add(tmbFileRecord);
                            }
                        }
                    }
                }
            }
            // The same regrouping and re-hash as in TransferAttachmentFiles, limited explicitly to
            // HomeDomain records.
            List<MBFileRecord> voiceMailSysList = targetMbFileList.FindAll(t => t.Domain == _voiceMailDomainName && t.Path.Contains("Voicemail")).OrderBy(s => s.Path).ToList();
            for (int i = 0; i < voiceMailSysList.Count; i++)
            {
                targetMbFileList.Remove(voiceMailSysList[i]);
            }

            try
            {
                foreach (var item in voiceMailSysList)
                {
                    var filePath = System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, item.key);
                    if (File.Exists(filePath))
                    {
                        try
                        {
                            var hashcode = ManifestManage.Instence.UpdateMBDBContentFileInfo(filePath, item);
                            if (item.DataHash != hashcode)
                            {
                                item.DataHash = hashcode;
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceInformation("Transfer Voicemail attachment failed.Message:" + ex.ToString());
                        }
                    }

                    if (targetMbFileList.Find(t => t.key == item.key) == null)
                    {
                        targetMbFileList.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer Voicemail attachment failed.Message:" + ex.ToString());
            }

            WriteNewBackupItemMbdbFiles(targetMbFileList, _targetDeviceDb.QueryBackupPath);
        }

        protected override void TransferAttachmentLowToHight()
        {
            Dictionary<string, string> dic = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToHight method.Merge Voicemail copy attachement files");
            if (dic == null || dic.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> sourceMbFileList = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileList = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));
            List<MBFileRecord> targetAddmbFileList = new List<MBFileRecord>();

            // The target index is checked before the source index, so a missing target is reported
            // even when both reads fail.
            if (targetMbFileList == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }

            if (sourceMbFileList == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return;
            }

            using (var enumer = dic.GetEnumerator())
            {
                while (enumer.MoveNext())
                {
                    var item = enumer.Current;
                    var recordList = sourceMbFileList.FindAll(p =>
                    p.Path.Contains(item.Key));
                    if (recordList == null || recordList.Count == 0) continue;

                    foreach (var record in recordList)
                    {
                        if (record == null)
                            continue;

                        string sourceFile = _sourceDeviceDb.GetSourceFilePath(record.key, record);
                        string fullPath = record.Path.Replace(item.Key, item.Value);
                        var tmbFileRecord = ManifestManage.Instence.CreateMBFileRecordObject(record, fullPath);

                        // The copy goes into the subfolder named by the first two characters of
                        // the newly created record's key.
                        string targetFile = System.IO.Path.Combine(System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, tmbFileRecord.key.Substring(0,2)), tmbFileRecord.key);
                        if (File.Exists(targetFile)) continue;

                        var result = FileTool.CopyFile(sourceFile, targetFile, null);
                        if (result != 0)
                        {
                            if (result != FileTool.DiskFullError) break;
                            Trace.TraceInformation("TransferAttachmentHightToHight method.Copy voicemail attache failed.disk space fill.");
                            break;
                        }

                        // Only Path is compared, because every record in this list is already in
                        // HomeDomain.
                        if (targetMbFileList.Find(t => t.Path == tmbFileRecord.Path) == null)
                        {
                            targetAddmbFileList.Add(tmbFileRecord);
                        }
                    }
                }
            }

            try
            {
                // Only the new records are inserted. Existing target entries are neither rewritten
                // nor re-hashed, unlike in the flat-layout methods.
                if (targetAddmbFileList.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, targetAddmbFileList);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer voicemail attachment failed.Message:" + ex.ToString());
            }
        }

        protected override void InsertAttachmentHight()
        {
            List<MBFileRecord> sourceList = CreateInsertAttachmentFileRecord(true);
            try
            {
                // Records are inserted into BackupPath, the same root that
                // CreateInsertAttachmentFileRecord wrote the files under.
                ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.BackupPath, sourceList);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Transfer sms attachment failed.Message:" + ex.ToString());
            }
        }

        protected override void InsertAttachmentLow()
        {
            List<MBFileRecord> sourceList = CreateInsertAttachmentFileRecord(false);
            WriteNewBackupItemMbdbFiles(sourceList, _targetDeviceDb.BackupPath);
        }

        /// <summary>
        /// Builds HomeDomain records from local files: attaDataDic keys are backup-relative paths
        /// and its values are local file paths. The files are written into the target backup, using
        /// the two-character subfolder layout when isHight is true and the backup root otherwise.
        /// Returns only the records the target index does not already have.
        /// </summary>
        List<MBFileRecord> CreateInsertAttachmentFileRecord(bool isHight)
        {
            Dictionary<string, string> dic = _dataDal.attaDataDic;
            List<string> sourcePaths = new List<string>();
            var normalizedPaths = new Dictionary<string, string>();
            try
            {
                foreach (var p in dic.Keys)
                {
                    var path = p;
                    // Keys are normalised to start with "Library/Voicemail". For example,
                    // "/Voicemail/5.x" drops its leading slash and gains "Library/", while a bare
                    // "5.x" becomes "Library/Voicemail/5.x".
                    if (path.Replace("\\", "/").StartsWith("/"))
                    {
                        path = p.Remove(0, 1);
                    }
                    if (!path.StartsWith("Library/Voicemail"))
                    {
                        if (path.StartsWith("Voicemail"))
                        {
                            path = "Library/" + path;
                        }
                        else
                        {
                            path = "Library/Voicemail/" + path;
                        }
                    }
                    // Two keys that normalise to the same path, such as "/a" and "a", make Add
                    // throw. The catch then returns null for the whole batch.
                    normalizedPaths.Add(path, dic[p]);
                }
                foreach (var p in normalizedPaths.Keys)
                {
                    GetUniquePath(sourcePaths, p, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("get mbdb path exception." + ex.Message);
                return null;
            }

            // After GetUniquePath fills sourcePaths, entries ending in "/" are dropped, so only
            // file paths get records.
            sourcePaths = sourcePaths.FindAll(p => !p.EndsWith("/"));
            // A single Replace pass collapses each "//" once. "a//b" becomes "a/b", but "a///b"
            // only becomes "a//b".
            sourcePaths = sourcePaths.Select(p => { if (p.Contains("//")) { p = p.Replace("//", "/"); } return p; }).ToList();
            // Sorting fixes the order in which inode numbers are handed out.
            List<string> paths = sourcePaths.OrderBy(p => p).ToList();
            // New records get consecutive inode values starting at 1000, in path order. Paths
            // skipped because their file already exists do not use up a number.
            int inode = 1000;
            var targetMBList = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath, i => i.Domain.Equals(_voiceMailDomainName));
            var targetAddList = new List<MBFileRecord>();
            if (targetMBList == null)
            {
                Trace.TraceWarning("read target mbdb file failed.");
                return null;
            }
            foreach (var path in paths)
            {
                var p = path;
                // The record's key decides both the subfolder and the file name written below.
                var mbRecord = CreateMBFileRecordObject(p, _voiceMailDomainName);
                String destPath;
                if (isHight)
                {
                    destPath = System.IO.Path.Combine(_targetDeviceDb.BackupPath, mbRecord.key.Substring(0,2));
                }
                else
                {
                    destPath = _targetDeviceDb.BackupPath;
                }
                Directory.CreateDirectory(destPath);
                string destFile = System.IO.Path.Combine(destPath, mbRecord.key);
                // When the destination file already exists, no record is produced for that path at
                // all.
                if (!File.Exists(destFile))
                {
                    byte[] fileData = null;
                    // A path with no entry in normalizedPaths, or whose local file is missing or unreadable,
                    // ends up in the else branch below.
                    if (normalizedPaths.ContainsKey(p))
                    {
                        string resoucePath = normalizedPaths[p];
                        try
                        {
                            if (!string.IsNullOrEmpty(resoucePath) && File.Exists(resoucePath))
                            {
                                fileData = File.ReadAllBytes(resoucePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                        }

                    }
                    // With file data, the record gets flag 1, mode 33188 and the data length.
                    // flagbyte mirrors flag as a one-byte array, and the bytes are written to
                    // destFile, replacing any content there.
                    if (fileData != null)
                    {
                        mbRecord.flag = 1;
                        byte[] tmpByte = new byte[1];
                        tmpByte[0] = mbRecord.flag;
                        mbRecord.flagbyte = tmpByte;
                        mbRecord.Mode = 33188;
                        mbRecord.FileLength = fileData.Length;
                        using (FileStream fs = new FileStream(destFile, FileMode.Create))
                        {
                            fs.Write(fileData, 0, fileData.Length);
                        }
                    }
                    else
                    {
                        // Without data, the record gets flag 2, mode 16832 and length 0, and no
                        // file is written.
                        mbRecord.flag = 2;
                        byte[] tmpByte = new byte[1];
                        tmpByte[0] = mbRecord.flag;
                        mbRecord.flagbyte = tmpByte;
                        mbRecord.Mode = 16832;
                        mbRecord.FileLength = 0;
                    }
                    if (mbRecord != null)
                    {
                        GetMbFileDataString(mbRecord);
                        mbRecord.inode = (ulong)inode;
                        inode++;
                        // A record is kept only when the target index has none with the same Path
                        // and Domain. Its file has still been written above in either case.
                        if (targetMBList.Find(t => t.Path == mbRecord.Path && t.Domain == mbRecord.Domain) == null)
                        {
                            targetAddList.Add(mbRecord);
                        }
                    }
                }
            }
            return targetAddList;
        }

        protected override void UpdateDataManifest()
        {
            try
            {
                if (!string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
                {
                    string dirTargetPath = "";
                    // This fixed file name is used for both backups. Its first two characters name
                    // the subfolder in the newer layout.
                    string fileName = "992df473bbb9e132f4b3b6e4d33f72171e97bc7a";
                    // A major version of 10 or higher selects the subfolder layout. Lower versions
                    // keep the file directly under the backup root.
                    if (_targetDeviceDb?.iOSVersion.Major >= 10)
                    {
                        string fileShortName = fileName.Substring(0, 2);
                        dirTargetPath = Path.Combine(_targetDeviceDb.QueryBackupPath, fileShortName);
                        Path.Combine(dirTargetPath, fileName);
                    }
                    else
                    {
                        dirTargetPath = _targetDeviceDb.QueryBackupPath;
                        Path.Combine(_targetDeviceDb.QueryBackupPath, fileName);
                    }

                    string dirSourcePath = "";
                    // The source backup's entry is refreshed too when a source was supplied, and
                    // always before the target's.
                    if (_sourceDeviceDb != null)
                    {
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            string fileShortName = fileName.Substring(0, 2);
                            dirSourcePath = Path.Combine(_sourceDeviceDb.QueryBackupPath, fileShortName);
                        }
                        else
                        {
                            dirSourcePath = _sourceDeviceDb.QueryBackupPath;
                        }

                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            // The tuple returned for the file is passed unchanged to
                            // UpdateManifestDB for the same backup.
                            var lenBytes = ManifestManage.Instence.UpdateManifestDBFile(dirSourcePath, fileName);
                            ManifestManage.Instence.UpdateManifestDB(_sourceDeviceDb.QueryBackupPath, fileName, lenBytes.Item1, lenBytes.Item2);
                        }
                        else
                        {
                            // The older layout goes through UpdateTargetBackupItemMBDBFile with
                            // the folder and the file name.
                            UpdateTargetBackupItemMBDBFile(dirSourcePath, fileName);
                        }
                    }

                    // The target follows the same version split as the source, based on the
                    // target's own version.
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        var lenBytes = ManifestManage.Instence.UpdateManifestDBFile(dirTargetPath, fileName);
                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, fileName, lenBytes.Item1, lenBytes.Item2);
                    }
                    else
                    {
                        UpdateTargetBackupItemMBDBFile(dirTargetPath, fileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed. An exception while updating the source
                // also skips the target update, because both steps share this one try block.
                Trace.TraceError(string.Format("Update Manifest method.Update MBDB failed:{0}", ex));
            }
        }
    }
}
