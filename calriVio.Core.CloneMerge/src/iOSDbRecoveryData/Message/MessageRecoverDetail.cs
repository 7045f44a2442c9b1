/*
 * Copies message attachment files from a source phone backup into a target backup, or writes them
 * from extracted attachment data, and then lists them in the target's file manifest. The four
 * transfer methods differ in where files land and in how the manifest is updated. Files go either
 * in the backup root or in a subdirectory named by the key's first two characters. The manifest is
 * updated either by rebuilding the record list for WriteNewBackupItemMbdbFiles or by inserting
 * rows through ManifestManage.InsertManifestDB. Each method matches MediaDomain records by Path
 * against a path list built with GetUniquePath, copies files by record key, and skips records
 * whose Path and Domain already exist in the target. The two Insert methods build records from
 * _dataDal.attaDataDic instead of a source backup, and UpdateDataManifest then refreshes one fixed
 * key's manifest entry in both backups.
 */
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Core.Backup.Model;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.DB.iOSDbManage;
using calriVio.DB.Manifest;
using calriVio.DB.iOSModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using calriVio.Utilities;
using PhoneTrans.Enums;
using calriVio.Utilities.FileOperation;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Message
{
    /// <summary>
    /// No override here calls another; they all share _targetDeviceDb and _dataDal, and the
    /// transfer methods also read _sourceDeviceDb.
    /// </summary>
    class MessageRecoverDetail : RecoverDetailBase
    {
        /// <summary>
        /// Used two ways: manifest reads keep every record whose Domain contains this text, while
        /// the matching steps keep only records whose Domain equals it exactly.
        /// </summary>
        private string _MessageDomain = "MediaDomain";
        /// <summary>
        /// The transfer methods dereference _sourceDeviceDb, so they need this constructor; the
        /// two-argument one leaves the source unset, which the Insert methods do not read and
        /// UpdateDataManifest checks for null.
        /// </summary>
        public MessageRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase)
            : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        /// <summary>
        /// Sets only the target and the data access object; the three-argument constructor chains
        /// here before it assigns the source.
        /// </summary>
        public MessageRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase)
            : base(true)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dALBase;
        }

        /// <summary>
        /// Copies matching source files into the target backup root and, if any target file was
        /// missing, rebuilds the target's SMS record list and hands it to
        /// WriteNewBackupItemMbdbFiles.
        /// </summary>
        protected override void TransferAttachmentFiles()
        {
            // GetToLowAttachment removes sticker cache paths from _dataDal.attachmentFiles in
            // place and returns that same list.
            List<string> noStickerFiles = GetToLowAttachment(_dataDal.attachmentFiles);
            Trace.TraceInformation("-----Step-----:TransferAttachmentFiles method.Merge Message copy attachement files");
            // Collects keys whose target file was absent before the copy attempt; only its count
            // decides whether the manifest is rewritten.
            List<string> updateMBFilePath = new List<string>();
            if ((noStickerFiles == null) || (noStickerFiles.Count == 0))
            {
                Trace.TraceError("----Error----:no attachement");
                return;
            }

            // Source records come from every domain containing MediaDomain, with no path filter.
            List<MBFileRecord> attMbdbinfos = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();          
            // Target records are further narrowed to paths containing "SMS" (case-sensitive), so
            // the list written back holds only these plus the copied records.
            List<MBFileRecord> targetAttRecord = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain) && p.Path.Contains("SMS")).Select(p => p.MbFileRecord).ToList();

            if (attMbdbinfos != null)
            {
                List<string> SMSAttacmentPath = new List<string>();
                // Each attachment path loses its first two characters before GetUniquePath sees
                // it, so "~/x.jpg" becomes "x.jpg"; SMSAttacmentPath, filled through that call, is
                // what the loop below matches against record paths.
                foreach (var item in noStickerFiles)
                {
                    GetUniquePath(SMSAttacmentPath, item.Substring(2), false);
                }
                List<string> getAttachmentPath = new List<string>();
                foreach (MBFileRecord item in attMbdbinfos)
                {
                    getAttachmentPath.Add(item.key); 
                }
                foreach (var item in SMSAttacmentPath.OrderBy(p => p).ToList())
                {
                    // Several records may share one path, and each is handled; a record must have
                    // Domain exactly MediaDomain and Path equal to the processed attachment path.
                    List<MBFileRecord> mbdbInfos = attMbdbinfos.FindAll(p => p.Domain == _MessageDomain && item == p.Path);
                    if (mbdbInfos != null)
                    {
                        foreach (var mbFileRecord in mbdbInfos)
                        {
                            if (mbFileRecord == null)
                            {
                                continue;
                            }
                            // GetSourceFilePath resolves where the source file lies from the key
                            // and the record.
                            string sourceBackupItemPath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                            // Files go straight into the backup root under their key, with no
                            // two-character subdirectory.
                            string targetBackupItemPath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                            if (!File.Exists(targetBackupItemPath))
                            {
                                // The key is recorded before the copy is tried, so a missing
                                // source file or a failed copy still triggers the manifest rewrite
                                // below.
                                if (!updateMBFilePath.Contains(mbFileRecord.key))
                                {
                                    updateMBFilePath.Add(mbFileRecord.key);
                                }
                                try
                                {
                                    if (File.Exists(sourceBackupItemPath))
                                    {
                                        File.Copy(sourceBackupItemPath, targetBackupItemPath);
                                        // A copied record is added only when the target has no
                                        // record with the same Path and Domain, so an existing
                                        // entry keeps its own key and data.
                                        if (targetAttRecord.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                                        {
                                            targetAttRecord.Add(mbFileRecord);
                                        }
                                    }
                                }
                                catch (IOException e)
                                {
                                    // Only IOException is caught; the loop goes on with the next
                                    // record.
                                    Trace.TraceError("copy message attachment fail:" + e.StackTrace.ToString() + e.Message);
                                }
                            }
                        }
                    }
                }
                if (updateMBFilePath.Count > 0)
                {
                    // Pulls every SMS record whose Domain equals MediaDomain out of the list and
                    // re-adds it at the end in Path order: with [A, S2, S1], where A's Domain only
                    // contains MediaDomain, the list becomes [A] and then [A, S1, S2].
                    List<MBFileRecord> changeItemData = targetAttRecord.FindAll(t => t.Domain == _MessageDomain && t.Path.Contains("SMS")).OrderBy(s => s.Path).ToList();

                    for (int i = 0; i < changeItemData.Count; i++)
                    {
                        targetAttRecord.Remove(changeItemData[i]);
                    }

                    foreach (var item in changeItemData)
                    {
                        string backupItemPath = Path.Combine(_targetDeviceDb.QueryBackupPath, item.key);
                        if (File.Exists(backupItemPath))
                        {
                            // For a record whose file exists in the target root,
                            // UpdateMBDBContentFileInfo returns a hash that replaces DataHash when
                            // it differs; records without a file keep their old hash.
                            string fileHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupItemPath, item);
                            if (item.DataHash != fileHash)
                            {
                                item.DataHash = fileHash;
                            }
                        }
                        // Re-adding by key rather than Path keeps one entry per key.
                        if (targetAttRecord.Find(t => t.key == item.key) == null)
                        {
                            targetAttRecord.Add(item);
                        }
                    }
                    // Reached only when a target file was missing; otherwise the manifest is left
                    // as it was.
                    WriteNewBackupItemMbdbFiles(targetAttRecord, _targetDeviceDb.QueryBackupPath);
                }
            }
        }

        /// <summary>
        /// Copies source files into key-prefixed subdirectories of the target and inserts new rows
        /// through InsertManifestDB, but only when the target backup contains Manifest.db.
        /// </summary>
        protected override void TransferAttachmentLowToHight()
        {
            // This path uses _dataDal.attachmentFiles as is, with no sticker cache filter of its
            // own, unless GetToLowAttachment has already changed the same list.
            List<string> noStickerFiles = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentLowToHight method.Merge Message copy attachement files");
            if ((noStickerFiles == null) || (noStickerFiles.Count == 0))
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }
            Trace.TraceInformation("Get sourcebackup mbdb file.");
            List<MBFileRecord> NewMASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            List<MBFileRecord> MASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            // Rows to insert; each must be absent from the target's Path and Domain pairs and
            // unique by key among the queued rows.
            List<MBFileRecord> insertManifestDB = new List<MBFileRecord>();
            if (NewMASMSmbdbinfos == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return;
            }

            List<string> SMSAttacmentPath = new List<string>();
            // Any exception here, such as Substring on a path shorter than two characters, ends
            // the method before any file is copied.
            try
            {
                foreach (var item in noStickerFiles)
                {
                    GetUniquePath(SMSAttacmentPath, item.Substring(2), false);
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("get mbdb path exception." + e.Message);
                return;
            }
            List<string> sortSMSAttacmentPath = new List<string>();
            sortSMSAttacmentPath = SMSAttacmentPath.OrderBy(p => p).ToList();
            // When Manifest.db is absent, nothing is copied and no rows are inserted.
            string attMANifestDBPath = Path.Combine(_targetDeviceDb.QueryBackupPath, "Manifest.db");
            if (File.Exists(attMANifestDBPath))
            {
                foreach (var item in sortSMSAttacmentPath)
                {
                    List<MBFileRecord> mbdbInfos = NewMASMSmbdbinfos.FindAll(p => item == p.Path && p.Domain == _MessageDomain);
                    if ((mbdbInfos == null) || (mbdbInfos.Count == 0)) continue;
                    foreach (var mbFileRecord in mbdbInfos)
                    {
                        if (mbFileRecord == null)
                        {
                            continue;
                        }
                        string sourceBackupItemPath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                        // The subdirectory is named by the key's first two characters, so a key
                        // "ab12..." lands in "<backup>/ab/ab12...".
                        string fileBackup = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2));
                        if (!Directory.Exists(fileBackup))
                        {
                            Directory.CreateDirectory(fileBackup);
                        }
                        string targetBackupItemPath = Path.Combine(fileBackup, mbFileRecord.key);
                        // An existing target file is neither copied nor queued.
                        if (!File.Exists(targetBackupItemPath))
                        {
                            // A result of 0 passes. -39, logged as a full disk, stops the records
                            // of the current path, and since break leaves only the inner loop,
                            // later paths are still tried. Any other nonzero result skips a
                            // regular file's record; a folder's record is still queued.
                            int copyResult = FileTool.CopyFile(sourceBackupItemPath, targetBackupItemPath);
                            if (copyResult != 0)
                            {
                                if (copyResult == FileTool.DiskFullError)
                                {
                                    Trace.TraceInformation("TransferAttachmentLowToHight method.Copy message attache failed.disk space fill.");
                                    break;
                                }
                                if ((mbFileRecord.Mode & 61440) == 32768)
                                {
                                    continue;
                                }
                            }

                            // Checks both the target's records and the rows already queued, so two
                            // source records with the same key yield one row.
                            if (MASMSmbdbinfos.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null && insertManifestDB.Find(mbob => mbob.key == mbFileRecord.key) == null)
                            {
                                insertManifestDB.Add(mbFileRecord);
                            }
                        }
                    }
                }
                try
                {
                    // Called even with an empty list; a failure is only logged, and the copied
                    // files stay in place.
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, insertManifestDB);
                }
                catch (Exception e1)
                {
                    Trace.TraceInformation("Transfer sms attachment failed.Message:" + e1.ToString());
                }
            }
        }

        /// <summary>
        /// Copies matching source files into the target root, adds their records to the target's
        /// MediaDomain list and rewrites that list through WriteNewBackupItemMbdbFiles.
        /// </summary>
        protected override void TransferAttachmentHightToLow()
        {
            // Sticker cache paths are dropped from the shared list in place before matching.
            List<string> noStickerFiles = GetToLowAttachment(_dataDal.attachmentFiles);
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToLow method.Merge Message copy attachement files");
            if ((noStickerFiles == null) || (noStickerFiles.Count == 0))
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }
            Trace.TraceInformation("Get targeBackup mbdb file.");
            // Unlike TransferAttachmentFiles, this list holds every MediaDomain record, not only
            // SMS paths, and all of them are written back at the end.
            List<MBFileRecord> MASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            if (MASMSmbdbinfos == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }
            List<MBFileRecord> NewMASMSmbdbinfos = null;
            List<string> SMSAttacmentPath = new List<string>();
            try
            {
                foreach (var item in noStickerFiles)
                {
                    GetUniquePath(SMSAttacmentPath, item.Substring(2), false);
                }
                
            }
            catch (Exception e)
            {
                Trace.TraceInformation("get mbdb path exception." + e.Message);
                return;
            }

            // Read after the path list is built; if it is empty, no file is copied, but the target
            // list is still reordered and written.
            NewMASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            if (NewMASMSmbdbinfos != null && NewMASMSmbdbinfos.Count > 0)
            {
                // Paths are walked in GetUniquePath order here, unsorted.
                foreach (var item in SMSAttacmentPath)
                {
                    List<MBFileRecord> mbdbInfos = NewMASMSmbdbinfos.FindAll(p => item == p.Path && p.Domain == _MessageDomain);
                    if ((mbdbInfos == null) || (mbdbInfos.Count == 0)) continue;
                    foreach (var mbFileRecord in mbdbInfos)
                    {
                        if (mbFileRecord == null)
                        {
                            continue;
                        }
                        string fileHead = Path.Combine(_sourceDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2));
                        string sourceBackupItemPath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                        string targetBackupItemPath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                        // Copies without first checking for an existing target file; -39 ends the
                        // current path's records, and any other failure skips a regular file's
                        // record, while a folder's record is still added.
                        int copyResult = FileTool.CopyFile(sourceBackupItemPath, targetBackupItemPath);
                        if (copyResult != 0)
                        {
                            if (copyResult == FileTool.DiskFullError)
                            {
                                Trace.TraceInformation("TransferAttachmentHightToLow method.Copy message attache failed.disk space fill.");
                                break;
                            }
                            if ((mbFileRecord.Mode & 61440) == 32768)
                            {
                                continue;
                            }
                        }
                        if (MASMSmbdbinfos.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                        {
                            MASMSmbdbinfos.Add(mbFileRecord);
                        }
                    }
                }
            }
            // Same reordering as in TransferAttachmentFiles: SMS records with Domain exactly
            // MediaDomain move to the end in Path order, while other records keep their place.
            List<MBFileRecord> newAttaMbdbRecord = MASMSmbdbinfos.FindAll(t => t.Domain == _MessageDomain && t.Path.Contains("SMS")).OrderBy(s => s.Path).ToList();
            for (int i = 0; i < newAttaMbdbRecord.Count; i++)
            {
                MASMSmbdbinfos.Remove(newAttaMbdbRecord[i]);
            }
            // 更新MBDB
            try
            {
                foreach (var item in newAttaMbdbRecord)
                {

                    string backupItemPath = Path.Combine(_targetDeviceDb.QueryBackupPath, item.key);
                  
                    if (File.Exists(backupItemPath))
                    {
                        // Hashes are refreshed only for records whose file exists in the target
                        // root.
                        string fileHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupItemPath, item);
                        if (item.DataHash != fileHash)
                        {
                            item.DataHash = fileHash;
                        }
                    }
                    // Re-adding by key keeps one entry per key.
                    if (MASMSmbdbinfos.Find(t => t.key == item.key) == null)
                    {
                        MASMSmbdbinfos.Add(item);
                    }


                }
            }
            catch (Exception e1)
            {
                Trace.TraceInformation("Transfer sms attachment failed.Message:" + e1.ToString());
            }
            // Runs after the catch, so the list is written even when a hash refresh failed.
            WriteNewBackupItemMbdbFiles(MASMSmbdbinfos, _targetDeviceDb.QueryBackupPath);
        }

        /// <summary>
        /// Copies into key-prefixed subdirectories like TransferAttachmentLowToHight, also skipping
        /// a regular file's record whose copy failed, and inserts rows only if there are any.
        /// </summary>
        protected override void TransferAttachmentHightToHight()
        {
            List<string> noStickerFiles = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToHight method.Merge Message copy attachement files");
            if ((noStickerFiles == null) || (noStickerFiles.Count == 0))
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> MASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            List<MBFileRecord> insertManifestDB = new List<MBFileRecord>();
            if (MASMSmbdbinfos == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }
            List<MBFileRecord> NewMASMSmbdbinfos = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_MessageDomain))
                .Select(p => p.MbFileRecord).ToList();
            List<string> SMSAttacmentPath = new List<string>();
            try
            {
                foreach (var item in noStickerFiles)
                {
                    GetUniquePath(SMSAttacmentPath, item.Substring(2), false);
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("get mbdb path exception." + e.Message);
                return;
            }
            // Checked after the path list is built, so a path exception returns first.
            if (NewMASMSmbdbinfos == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return;
            }
            foreach (var item in SMSAttacmentPath.OrderBy(p => p).ToList())
            {
                List<MBFileRecord> mbdbInfos = NewMASMSmbdbinfos.FindAll(p => item == p.Path && p.Domain == _MessageDomain);
                if ((mbdbInfos == null) || (mbdbInfos.Count == 0)) { continue; }
                foreach (var mbFileRecord in mbdbInfos)
                {
                    if (mbFileRecord == null) { continue; }
                    string sourceBackupItemDir = Path.Combine(_sourceDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2));
                    string sourceBackupItemPath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                    string targetBackupItemDir = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2));

                    if (!Directory.Exists(targetBackupItemDir))
                    {
                        Directory.CreateDirectory(targetBackupItemDir);
                    }

                    // Existing target files are skipped, and their records are not queued.
                    string targetBackupItemPath = Path.Combine(targetBackupItemDir, mbFileRecord.key);
                    if (!File.Exists(targetBackupItemPath))
                    {
                        // Masks Mode with 61440: 0x81a4 (33188) gives 32768, while 0x41c0 (16832)
                        // gives 16384.
                        int mode = mbFileRecord.Mode & 61440;
                        int copyResult = FileTool.CopyFile(sourceBackupItemPath, targetBackupItemPath);
                        // Only a failed copy of a record whose masked mode is 32768 counts: -39
                        // stops this path's records, and any other code skips the record. A failed
                        // copy with any other mode still queues the record.
                        if ((copyResult != 0) && (mode == 32768))
                        {
                            if (copyResult == FileTool.DiskFullError)
                            {
                                Trace.TraceInformation("TransferAttachmentHightToHight method.Copy message attache failed.disk space fill.");
                                break;
                            }
                            continue;
                        }
                        // Checks only the target's existing Path and Domain pairs.
                        if (MASMSmbdbinfos.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                        {
                            insertManifestDB.Add(mbFileRecord);
                        }
                    }
                }
            }
            try
            {
                // An empty list skips the insert call.
                if(insertManifestDB.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, insertManifestDB);
                }
            }
            catch (Exception e1)
            {
                Trace.TraceInformation("Transfer sms attachment failed.Message:" + e1.ToString());
            }
        }

        /// <summary>
        /// Filters case-insensitively, so "Library/SMS/StickerCache/a.png" is removed because its
        /// lowercase form contains "library/sms/stickercache". The list passed in is changed and
        /// returned, so the caller's list, here _dataDal.attachmentFiles, changes too. Null or
        /// empty input comes back unchanged.
        /// </summary>
        private List<string> GetToLowAttachment(List<string> attachmentFiles)
        {
            List<string> allfiles = attachmentFiles;
            if (allfiles != null && allfiles.Count > 0)
            {
                allfiles.RemoveAll(p => p.ToLower().Contains("library/sms/stickercache"));
            }
            return allfiles;
        }

        /// <summary>
        /// Writes attachments from extracted data into key-prefixed subdirectories of the target
        /// and inserts a manifest row for each new one; it works on BackupPath, not
        /// QueryBackupPath.
        /// </summary>
        protected override void InsertAttachmentHight()
        {
            base.InsertAttachmentHight();
            // Keys are backup-relative attachment paths; values are files on disk whose bytes are
            // written into the backup.
            Dictionary<string, string> attaDBMapBackupPath = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:InsertToHight method.Merge Message copy attachement files");
            if ((attaDBMapBackupPath == null) || (attaDBMapBackupPath.Count == 0))
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            // Only records whose Domain equals MediaDomain, with any path, serve for the duplicate
            // check.
            List<MBFileRecord> targetMbfileRecord = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.BackupPath, p => _MessageDomain.Equals(p.Domain));
            List<MBFileRecord> insertManifestDB = new List<MBFileRecord>();
            List<string> SMSAttacmentPath = new List<string>();
            try
            {
                // Keys are used whole here, while InsertAttachmentLow strips their first two
                // characters.
                foreach (string temp in attaDBMapBackupPath.Keys)
                {
                    GetUniquePath(SMSAttacmentPath, temp, false);
                }
            }
            catch (Exception e)
            {
                Trace.TraceWarning("get mbdb path exception." + e.Message);
                return;
            }

            // Paths ending in "/" are dropped, so no record is created for them.
            SMSAttacmentPath = SMSAttacmentPath.FindAll(p => !p.EndsWith("/"));

            // Collapses double slashes in one pass: "a//b" becomes "a/b", but "a///b" becomes
            // "a//b".
            SMSAttacmentPath = SMSAttacmentPath.Select(p =>
            {
                if (p.Contains("//"))
                    p = p.Replace("//", "/");
                return p;
            }).ToList();


            List<string> sortSMSAttacmentPath = SMSAttacmentPath.OrderBy(p => p).ToList();
            // Inode numbers start at 1000 and rise by one for each record created below, so three
            // new paths get 1000, 1001 and 1002; paths whose file already exists take none.
            int tempInode = 1000;
            foreach (var item in sortSMSAttacmentPath)//需要添加的数据
            {
                MBFileRecord mbFileRecord = CreateMBFileRecordObject(item, _MessageDomain);
                string fileBackup = Path.Combine(_targetDeviceDb.BackupPath, mbFileRecord.key.Substring(0, 2));
                if (!Directory.Exists(fileBackup))
                {
                    Directory.CreateDirectory(fileBackup);
                }
                string targetBackupItemPath = Path.Combine(fileBackup, mbFileRecord.key);
                // An existing target file means the path is skipped entirely: no write and no row.
                if (!File.Exists(targetBackupItemPath))
                {
                    byte[] fileBytes = null;
                    // A missing key, an empty value, a missing file or a read error all leave
                    // fileBytes null. The key is found by its collapsed form, as item was made.
                    string attaKey = attaDBMapBackupPath.Keys.FirstOrDefault(k => k.Replace("//", "/") == item);
                    if (attaKey != null)
                    {
                        string destPath = attaDBMapBackupPath[attaKey];
                        try
                        {
                            if (!string.IsNullOrEmpty(destPath) && File.Exists(destPath))
                                fileBytes = File.ReadAllBytes(destPath);
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                        }
                    }
                    // With bytes, the file is written and the record gets flag 1, Mode 0x81a4 and
                    // the byte count; without them, no file is written and it gets flag 2, Mode
                    // 0x41c0 and length 0.
                    if (fileBytes != null)
                    {
                        mbFileRecord.flag = 1;
                        mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                        mbFileRecord.Mode = 0x81a4;
                        mbFileRecord.FileLength = fileBytes.Length;
                        using (FileStream writer = new FileStream(targetBackupItemPath, FileMode.Create))
                        {
                            writer.Write(fileBytes, 0, fileBytes.Length);
                        }
                    }
                    else
                    {
                        mbFileRecord.flag = 2;
                        mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                        mbFileRecord.Mode = 0x41c0;
                        mbFileRecord.FileLength = 0;
                    }
                    if (mbFileRecord != null)
                    {
                        // GetMbFileDataString runs before the inode is set here, while
                        // InsertAttachmentLow sets the inode first.
                        GetMbFileDataString(mbFileRecord);
                        mbFileRecord.inode = (ulong)tempInode;
                        tempInode++;
                        // Files whose Path and Domain already exist in the target are written to
                        // disk but not inserted.
                        if (targetMbfileRecord.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                        {
                            insertManifestDB.Add(mbFileRecord);
                        }
                    }
                }
            }
            try
            {
                // Called even with an empty list; a failure is only logged.
                ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.BackupPath, insertManifestDB);
            }
            catch (Exception e1)
            {
                Trace.TraceError("Transfer sms attachment failed.Message:" + e1.ToString());
            }
        }

        /// <summary>
        /// 规整数据，将附件插入到备份路径下
        /// </summary>
        protected override void InsertAttachmentLow() //低版本
        {
            // Runs the base step first, then writes attachments into the target root and rewrites
            // the full target record list through WriteNewBackupItemMbdbFiles.
            base.InsertAttachmentLow();
            Dictionary<string, string> attaDBMapBackupPath = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:InsertToLow method.Insert android copy attachement files");
            if ((attaDBMapBackupPath == null) || (attaDBMapBackupPath.Count == 0))
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }
            Trace.TraceInformation("Get targeBackup mbdb file.");
            // The full record list is kept because it is what gets written back; the SMS subset
            // below collects the new records.
            List<MBFileRecord> MASMSmbdbinfos = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.BackupPath);
            List<MBFileRecord> MASMSmbdbinfoss = MASMSmbdbinfos.FindAll(p => _MessageDomain.Equals(p.Domain) && p.Path.Contains("SMS"));
            if (MASMSmbdbinfoss == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }
            List<string> SMSAttacmentPath = new List<string>();
            try
            {
                foreach (string temp in attaDBMapBackupPath.Keys)
                {
                    // The first two characters of each key are dropped before GetUniquePath.
                    GetUniquePath(SMSAttacmentPath, temp.Substring(2), false);
                }
            }
            catch (Exception e)
            {
                Trace.TraceInformation("get mbdb path exception." + e.Message);
                return;
            }
            int tempInode = 1000;
            // Paths are walked unsorted, and the target file is created or overwritten for every
            // path that has bytes, whether or not it already exists.
            foreach (var item in SMSAttacmentPath)//需要添加的数据
            {
                MBFileRecord mbFileRecord = CreateMBFileRecordObject(item, _MessageDomain);
                // Files go to the backup root, with no subdirectory.
                string targetBackupItemPath = Path.Combine(_targetDeviceDb.BackupPath, mbFileRecord.key);
                byte[] fileBytes = null;
                if (attaDBMapBackupPath.ContainsKey(item))
                {
                    string destPath = attaDBMapBackupPath[item];
                    try
                    {
                        if (!string.IsNullOrEmpty(destPath) && File.Exists(destPath))
                            fileBytes = File.ReadAllBytes(destPath);
                    }
                    catch (Exception ex)
                    {
                        Trace.TraceError("ReadAllBytes SMS Atta Exception: " + ex.ToString());
                    }
                }
                // Same flag, Mode and length rules as in InsertAttachmentHight.
                if (fileBytes != null)
                {
                    mbFileRecord.flag = 1;
                    mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                    mbFileRecord.Mode = 0x81a4;
                    mbFileRecord.FileLength = fileBytes.Length;
                    using (FileStream writer = new FileStream(targetBackupItemPath, FileMode.Create))
                    {
                        writer.Write(fileBytes, 0, fileBytes.Length);
                    }
                }
                else
                {
                    mbFileRecord.flag = 2;
                    mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                    mbFileRecord.Mode = 0x41c0;
                    mbFileRecord.FileLength = 0;
                }

                if (mbFileRecord != null)
                {
                    // Inodes count up from 1000 over every path here, not only new files.
                    mbFileRecord.inode = (ulong)tempInode;
                    tempInode++;
                    GetMbFileDataString(mbFileRecord);
                    // A record whose Path and Domain already exist is not added, and the existing
                    // record stays.
                    if (MASMSmbdbinfoss.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                    {
                        MASMSmbdbinfoss.Add(mbFileRecord);
                    }
                }
            }

            // Removing the SMS subset and re-adding it by key moves those records to the end in
            // Path order; new records were never in the full list, so Remove passes over them and
            // they are appended.
            List<MBFileRecord> newAttaMbdbRecord = MASMSmbdbinfoss.OrderBy(q => q.Path).ToList();
            for (int i = 0; i < newAttaMbdbRecord.Count; i++)
            {
                MASMSmbdbinfos.Remove(newAttaMbdbRecord[i]);
            }
            // 更新MBDB
            try
            {
                foreach (var item in newAttaMbdbRecord)
                {
                    string backupItemPath = Path.Combine(_targetDeviceDb.BackupPath, item.key);
                    if (File.Exists(backupItemPath))
                    {
                        // Refreshes DataHash only for records whose file exists in the target
                        // root.
                        string fileHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupItemPath, item);
                        if (item.DataHash != fileHash)
                        {
                            item.DataHash = fileHash;
                        }
                    }
                    if (MASMSmbdbinfos.Find(t => t.key == item.key) == null)
                    {
                        MASMSmbdbinfos.Add(item);
                    }               
                }
            }
            catch (Exception e1)
            {
                Trace.TraceInformation("Transfer sms attachment failed.Message:" + e1.ToString());
            }
            // Written after the catch, even if a hash refresh failed.
            WriteNewBackupItemMbdbFiles(MASMSmbdbinfos, _targetDeviceDb.BackupPath);
        }

        /// <summary>
        /// Refreshes the manifest entry of one fixed key, first in the source backup when one is
        /// set, then in the target.
        /// </summary>
        protected override void UpdateDataManifest()
        {
            try
            {
                // An empty target path skips both updates.
                if (!string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
                {
                    // When iOSVersion.Major is 10 or above, the item lives in a subdirectory named
                    // by the key's first two characters; otherwise it lives in the backup root.
                    string targetBackupPath = "";
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        string m_fileHead = "3d0d7e5fb2ce288813306e4d4636395e047a3d28".Substring(0, 2);
                        targetBackupPath = Path.Combine(_targetDeviceDb.QueryBackupPath, m_fileHead);
                        string targetBackupItemPath = Path.Combine(targetBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                    }
                    else
                    {
                        targetBackupPath = _targetDeviceDb.QueryBackupPath;
                        string sourceBackupItemPath = Path.Combine(targetBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                        string targetBackupItemPath = Path.Combine(targetBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                    }
                    // The source step runs only with a source and a known version.
                    if (_sourceDeviceDb != null && _sourceDeviceDb.iOSVersion != null)
                    {
                        string sourceBackupPath = "";
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            string m_fileHead = "3d0d7e5fb2ce288813306e4d4636395e047a3d28".Substring(0, 2);
                            sourceBackupPath = Path.Combine(_sourceDeviceDb.QueryBackupPath, m_fileHead);
                        }
                        else
                        {
                            sourceBackupPath = _sourceDeviceDb.QueryBackupPath;
                        }

                        // For version 10 or above, UpdateManifestDBFile returns a length and bytes
                        // for the item, which UpdateManifestDB then stores; lower versions pass
                        // the item's folder to UpdateTargetBackupItemMBDBFile.
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            (long fileLength, byte[] fileBytes) sourceData = ManifestManage.Instence.UpdateManifestDBFile(sourceBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                            ManifestManage.Instence.UpdateManifestDB(_sourceDeviceDb.QueryBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28", sourceData.fileLength, sourceData.fileBytes);
                        }
                        else
                        {
                            UpdateTargetBackupItemMBDBFile(sourceBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                        }

                    }
                    // The target goes through the same two branches, using the folder chosen
                    // above.
                    if (_targetDeviceDb != null && _targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        (long fileLength, byte[] fileBytes) targetData = ManifestManage.Instence.UpdateManifestDBFile(targetBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28", targetData.fileLength, targetData.fileBytes);
                    }
                    else
                    {
                        UpdateTargetBackupItemMBDBFile(targetBackupPath, "3d0d7e5fb2ce288813306e4d4636395e047a3d28");
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception ends the method, so an error in the source step also skips the
                // target step.
                Trace.TraceInformation("InsertDeletedDataToDataBase method.Update MBDB failed: " + e.Message);
            }


        }
    }
}
