/*
 * Copies Notes attachment files into a target phone backup and registers them in its manifest,
 * either from files already extracted to disk or from a second source backup. Each transfer method
 * follows the same path. It reads the Notes-domain manifest records and turns the attachment paths
 * from the data access object into a list through GetUniquePath. It then rewrites each record's
 * path and key for the target layout, adding or stripping an Accounts/<id>/ prefix and renaming
 * previews, and copies the file under its key. The methods for newer targets queue new records and
 * insert them into the manifest database in one call at the end, while the ones for older targets
 * move the Media and Previews records to the end of the list, refresh their hashes and rewrite the
 * whole list. UpdateDataManifest then refreshes the manifest checksums of both backups.
 */
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.BackupDecryption;
using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Plist;
using calriVio.Utilities.TimeStamp;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Note
{
    /// <summary>
    /// Holds the source model, target model and data access object for all methods; every transfer
    /// method reads the manifest records afresh, so no record list carries over between calls.
    /// </summary>
    internal class NotesRecoverDetail : RecoverDetailBase
    {
        /// <summary>
        /// Fixed key used only by UpdateDataManifest: its first two characters name the manifest
        /// subfolder for backups at version 10 or later, and the whole value is passed to the
        /// manifest update calls.
        /// </summary>
        private const string ManifestRootKey = "4f98687d8ab0d6d1a371110e6b7300f6e465bef2";

        /// <summary>
        /// Notes domain. Manifest reads filter with Contains on this string, while several lookups
        /// and matches below compare domains for equality, so a domain that merely contains it is
        /// read but not matched there.
        /// </summary>
        private string _noteDomainName = "AppDomainGroup-group.com.apple.notes";

        /// <summary>
        /// Chains to the target-only constructor, then sets the source model.
        /// TransferAttachmentFiles and the TransferAttachment...To... methods dereference the
        /// source model, so they need this form; the two Insert methods only read the target.
        /// </summary>
        public NotesRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dal) : this(targetDeviceDb, dal)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        /// <summary>
        /// The source model is left unset here, which UpdateDataManifest detects with its null
        /// check and then refreshes only the target manifest.
        /// </summary>
        public NotesRecoverDetail(iOSDataModel targetDeviceDb, DALBase dal) : base(true)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dal;
        }

        /// <summary>
        /// Inserts locally extracted attachments (attaDataDic maps a backup-relative path to a file
        /// on disk) into a newer-layout target, where each file sits in a subfolder named by the
        /// first two characters of its key. Only paths whose target file is missing are processed,
        /// and all new records, including any Accounts folder records, go into the manifest
        /// database in a single InsertManifestDB call at the end.
        /// </summary>
        protected override void InsertAttachmentHight()
        {
            var attas = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToHight Note copy attachement files");
            if (attas == null || attas.Count == 0)
            {
                Trace.TraceError("----Error----:no attachement");
                return;
            }

            //都是高版本
            Trace.TraceInformation("Get targeBackup mbdb file.");
            // Decides whether target paths are placed under Accounts/<default account id>/; it
            // stays false for targets below version 13, whose paths are used as they stand.
            bool containAccount = false;

            // Only Notes-domain target records are loaded; they are used solely to tell whether a
            // path is already registered.
            List<MBFileRecord> targetMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();
            List<MBFileRecord> updateMbFileRecords = new List<MBFileRecord>();

            if (_targetDeviceDb.iOSVersion.Major >= 13)
            {
                // Any Notes record path starting with Accounts/ means the target already uses the
                // per-account layout.
                containAccount = CheckUseAccount(targetMbFileRecords);

                if (!containAccount)
                {
                    //在高版本的备份里，如果没有/Accounts目录，就弄一个
                    if (CreateAccountFolder(targetMbFileRecords, new List<MBFileRecord>(), updateMbFileRecords))
                    {
                        // The folder records are only queued in updateMbFileRecords, but the paths
                        // can be prefixed now because the folders are written in the same insert
                        // at the end. The empty source list means only the target is checked for
                        // existing Accounts and Accounts/LocalAccount entries.
                        containAccount = true;
                    }
                }
            }

            List<string> uniquePath = new List<string>();
            // If building the path list throws, the method returns before anything is copied or
            // inserted, and any Accounts folder records already queued are dropped with it.
            try
            {
                foreach (var key in attas.Keys)
                {
                    GetUniquePath(uniquePath, key, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get mbdb path exception." + ex.Message);
                return;
            }

            //不要文件夹
            uniquePath = uniquePath.FindAll(p => { return !p.EndsWith("/"); });
            // Collapses doubled slashes in one pass: a//b becomes a/b, but a///b becomes a//b,
            // because Replace works left to right on non-overlapping matches. A path changed here
            // no longer matches its attas key, so it later gets the folder-style record instead of
            // a copy.
            uniquePath = uniquePath.Select(p =>
            {
                if (p.Contains("//"))
                {
                    p = p.Replace("//", "/");
                }

                return p;
            }).ToList();

            // Sorting makes the order independent of the dictionary's key order; a path always
            // sorts before any longer path it prefixes.
            var fileAllPaths = uniquePath.OrderBy(p => p).ToList();
            // Records get inode numbers from 1001 upward in sorted order. A number is used up even
            // when the path is then skipped because its target file already exists.
            UInt64 inode = 1000;
            foreach (var filePath in fileAllPaths)
            {
                string toInsertPath = filePath;
                if (containAccount)
                {
                    // Prefixing happens before the record is built, so the key and the folder the
                    // file is stored in both come from the prefixed path, while attas is still
                    // looked up by the unprefixed filePath.
                    toInsertPath = @"Accounts/" + (_dataDal as NoteDAL).DefualtAccountZIDENTIFIER + "/" + toInsertPath;
                }

                var mbFileRecord = CreateMBFileRecordObject(toInsertPath, _noteDomainName);
                if (mbFileRecord != null)
                {
                    mbFileRecord.inode = ++inode;

                    bool isNew = false;//是否添加进新数据中？

                    // isNew is decided by path and domain against the records read at the start,
                    // so a path already in the manifest gets its file restored without a duplicate
                    // record.
                    if (targetMbFileRecords.Find(t => t.Path == toInsertPath && t.Domain == mbFileRecord.Domain) == null)
                    {
                        isNew = true;
                    }

                    //在mbdb里存在，但文件不存在的情况走copy文件操作。
                    var targetFilePath = Path.Combine(Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2)), mbFileRecord.key);

                    // The file goes to backup/<first two key characters>/<key>. When that file
                    // already exists, the path is skipped entirely, so neither the file nor any
                    // record is touched.
                    if (!File.Exists(targetFilePath))
                    {
                        if (attas.ContainsKey(filePath))
                        {
                            var rt = FileTool.CopyFile(attas[filePath], targetFilePath);
                            // -39 is the code the other methods log as lack of space. Because this
                            // break sits directly in the path loop, it ends all remaining paths,
                            // and the records collected so far are still inserted. Any other
                            // failure skips just this path.
                            if (rt != 0)
                            {
                                if (rt == FileTool.DiskFullError)
                                {
                                    break;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            // For a copied file, 33188 masked with 61440 gives 32768, the value
                            // the other transfer methods test as a file type, and the length is
                            // read back from the copied file.
                            mbFileRecord.flag = 0x1;
                            mbFileRecord.flagType = 1;
                            mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                            mbFileRecord.FileLength = new FileInfo(targetFilePath).Length;
                            mbFileRecord.Mode = 33188;

                        }
                        else
                        {
                            // Paths with no attas entry get a zero-length record whose mode 16832
                            // masks to 16384 rather than 32768, so it is not treated as a file,
                            // and no file is written for it.
                            mbFileRecord.flag = 0x2;
                            mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                            mbFileRecord.flagType = 2;
                            mbFileRecord.Mode = 16832;
                            mbFileRecord.FileLength = 0;
                        }

                        // Only new records are queued; when the path already has a record, the
                        // missing file is restored but the stored record stays as it was.
                        if (isNew)
                        {
                            updateMbFileRecords.Add(mbFileRecord);
                        }
                    }
                }
            }

            try
            {
                // The insert is skipped when nothing was queued. A failure is only logged, so
                // files already copied stay in the backup without records.
                if (updateMbFileRecords.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, updateMbFileRecords);
                }
            }

            catch (Exception ex)
            {
                Trace.TraceError("Transfer note attachment To Height failed.Message:" + ex.ToString());
            }
        }

        //高->低版本附件需要改掉他
        protected override void InsertAttachmentLow()
        {
            // Writes locally extracted attachments into an older-layout target, where each file
            // sits directly under the backup folder, named by its key, and then rewrites the whole
            // record list. Existing Notes Media and Previews records plus any new ones are moved
            // to the end of the list in path order, and their content hashes are refreshed from
            // the files. The list is then written back with WriteNewBackupItemMbdbFiles.
            var attas = _dataDal.attaDataDic;
            Trace.TraceInformation("-----Step-----:Insert Note Attachment To Low");
            if (attas == null || attas.Count == 0)
            {
                Trace.TraceError("----Error----:no attachement");
                return;
            }

            //都是低版本
            Trace.TraceInformation("Get targeBackup mbdb file.");
            // Unlike the newer-layout methods, all records are read, because the whole list is
            // written back at the end and has to keep the other domains.
            var tempMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath).Select(p => p.MbFileRecord).ToList();

            //拿到需要被处理的记录
            var existFileRecord = tempMbFileRecords.FindAll(p => p.Domain == _noteDomainName && (p.Path.Contains("Media") || p.Path.Contains("Previews")));

            List<string> uniquePath = new List<string>();
            try
            {
                foreach (var key in attas.Keys)
                {
                    GetUniquePath(uniquePath, key, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get mbdb path exception." + ex.Message);
                return;
            }

            //精准的文件记录
            var fileAllPaths = uniquePath.OrderBy(p => p).ToList();
            // No folder filter or doubled-slash cleanup is applied here, so every path from
            // GetUniquePath becomes a record.
            foreach (var item in fileAllPaths)
            {
                var mbFileRecord = CreateMBFileRecordObject(item, _noteDomainName);
                if (mbFileRecord != null)
                {
                    var backupFilePath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                    // fileBytes stays null when the path has no attas entry, its file path is
                    // empty or missing, or reading throws; all of these give the folder-style
                    // record below.
                    byte[] fileBytes = null;
                    if (attas.ContainsKey(item))
                    {
                        var filePath = attas[item];
                        try
                        {
                            if (!string.IsNullOrEmpty(filePath))
                            {
                                if (File.Exists(filePath))
                                {
                                    fileBytes = File.ReadAllBytes(filePath);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceError("ReadAllBytes Note Atta Exception: " + ex.ToString());
                        }

                    }
                    if (fileBytes != null)
                    {
                        mbFileRecord.flag = 0x1;
                        mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                        mbFileRecord.Mode = 33188;
                        mbFileRecord.FileLength = fileBytes.Length;

                        // FileMode.Create overwrites any file already stored under this key, so
                        // existing content is replaced with the local copy.
                        using (var mb = new FileStream(backupFilePath, FileMode.Create))
                        {
                            mb.Write(fileBytes, 0, fileBytes.Length);
                        }
                    }
                    else
                    {
                        mbFileRecord.flag = 0x2;
                        mbFileRecord.flagbyte = new byte[] { mbFileRecord.flag };
                        mbFileRecord.Mode = 16832;
                        mbFileRecord.FileLength = 0;
                    }
                    // When a record with this path and domain already exists, the new record is
                    // dropped and the existing one stays in the reorder list; otherwise the new
                    // record joins it.
                    var needToRemove = existFileRecord.Find(t => t?.Path == item && t?.Domain == mbFileRecord.Domain);
                    if (needToRemove == null)
                    {
                        existFileRecord.Add(mbFileRecord);
                    }
                }
            }

            // Sorting, removing and re-adding moves every Media and Previews record, old and new,
            // to the end of the full list in path order.
            var needMovetemps = existFileRecord.OrderBy(s => s?.Path).ToList();
            for (var i = 0; i < needMovetemps.Count; i++)
            {
                tempMbFileRecords.Remove(needMovetemps[i]);
            }

            try
            {
                foreach (var mbFileRecord in needMovetemps)
                {
                    var backupFilePath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                    if (File.Exists(backupFilePath))
                    {
                        // The hash is recomputed only when a file exists at backup/<key>; records
                        // without a file, such as the folder-style ones, keep whatever hash they
                        // carry.
                        var headerBytes = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupFilePath, mbFileRecord);
                        if (mbFileRecord.DataHash != headerBytes)
                        {
                            mbFileRecord.DataHash = headerBytes;
                        }
                    }
                    // Re-adding is keyed on key, so records sharing a key are written once. If an
                    // exception stops this loop, records not yet re-added are missing from the
                    // list written below.
                    if (tempMbFileRecords.Find(t => t.key == mbFileRecord.key) == null)
                    {
                        tempMbFileRecords.Add(mbFileRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Transfer note attachment failed.Message:" + ex.ToString());
            }

            // Runs even after a logged failure above, writing whatever list was built.
            WriteNewBackupItemMbdbFiles(tempMbFileRecords, _targetDeviceDb.QueryBackupPath);
        }

        /// <summary>
        /// True when any Notes record lies under Accounts/; an empty list gives false.
        /// </summary>
        private bool CheckUseAccount(List<MBFileRecord> targetMbFileRecords)
        {
            return targetMbFileRecords.Any(p => p.Path.StartsWith("Accounts/"));
        }

        //低->低
        protected override void TransferAttachmentFiles()
        {
            // Copies attachments between two older-layout backups. Each attachment path is matched
            // exactly against the source Notes records, the file is copied to backup/<key> under
            // the same key, and the source record object itself is added to the target list. The
            // target list is rewritten only if at least one copy was attempted.
            var attachments = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferNoteAttachement Note copy attachement files");
            // Keys for which a copy was attempted. A key is added before its copy, so a failed
            // copy still counts and still triggers the rewrite at the end.
            List<string> onlyMbdbEmbeddedIds = new List<string>();
            if (attachments == null || attachments.Count == 0)
            {
                Trace.TraceError("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get sourcebackup mbdb file.");
            List<MBFileRecord> sourceMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();

            List<string> uniquePath = new List<string>();
            try
            {
                foreach (var attachment in attachments)
                {
                    GetUniquePath(uniquePath, attachment, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("get mbdb path exception." + ex.Message);
                return;
            }

            foreach (var filePath in uniquePath.OrderBy(p => p).ToList())
            {
                // Exact path match without a domain test; both lists were already narrowed to the
                // Notes domain when read.
                var recordList = sourceMbFileRecords.FindAll(p => filePath == p.Path);

                if (recordList != null && recordList.Count != 0)
                {
                    foreach (var record in recordList)
                    {
                        MBFileRecord mbFileRecord = record;
                        if (mbFileRecord != null)
                        {
                            var sourcePath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                            var targetPath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                            // Files already present in the target are left alone, and their
                            // records are not added even if the target manifest lacks them.
                            if (!File.Exists(targetPath))
                            {
                                if (!onlyMbdbEmbeddedIds.Contains(mbFileRecord.key))
                                {
                                    onlyMbdbEmbeddedIds.Add(mbFileRecord.key);
                                }
                                var rt = FileTool.CopyFile(sourcePath, targetPath);
                                // Both failure branches break, which here ends only the remaining
                                // records for this path; the outer loop goes on to the next path.
                                if (rt != 0)
                                {
                                    if (rt == FileTool.DiskFullError)
                                    {

                                        Trace.TraceWarning("not enough space to copy note attachment.");
                                        break;

                                    }
                                    else
                                    {
                                        break;
                                    }

                                }
                                else
                                {
                                    // The same record object from the source list is added, so its
                                    // key, path and metadata carry over unchanged.
                                    if (targetMbFileRecords.Find(t => t.Path == mbFileRecord.Path && t.Domain == mbFileRecord.Domain) == null)
                                    {
                                        targetMbFileRecords.Add(mbFileRecord);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (onlyMbdbEmbeddedIds.Count > 0)
            {
                // The reorder here takes only records whose domain equals the Notes domain
                // exactly, since the list read earlier can also hold domains that merely contain
                // it.
                List<MBFileRecord> needMovetemps = targetMbFileRecords.FindAll(t => t.Domain == _noteDomainName && (t.Path.Contains("Media") || t.Path.Contains("Previews"))).OrderBy(s => s.Path).ToList();
                for (var i = 0; i < needMovetemps.Count; i++)
                {
                    targetMbFileRecords.Remove(needMovetemps[i]);
                }

                try
                {
                    foreach (var mbFileRecord in needMovetemps)
                    {
                        var backupFilePath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                        if (File.Exists(backupFilePath))
                        {
                            var headerBytes = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupFilePath, mbFileRecord);
                            if (mbFileRecord.DataHash != headerBytes)
                            {
                                mbFileRecord.DataHash = headerBytes;
                            }
                        }
                        if (targetMbFileRecords.Find(t => t.key == mbFileRecord.key) == null)
                        {
                            targetMbFileRecords.Add(mbFileRecord);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("Transfer note attachment failed.Message:" + ex.ToString());
                }
                WriteNewBackupItemMbdbFiles(targetMbFileRecords, _targetDeviceDb.QueryBackupPath);
            }
        }

        //高->高
        protected override void TransferAttachmentHightToHight()
        {
            // Handles transfers where either backup may be at version 13 or later and picks the
            // path rewrites from the two version flags. Source records are matched by path suffix,
            // also with .encrypted appended, then re-keyed for the target layout and corrected by
            // CorrentMBFileRecord. Each file is copied to backup/<first two key characters>/<key>,
            // and new records are inserted in one call. When both sides are below 13, none of the
            // three branches applies and paths are used as they stand.
            var attachments = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToHight Note copy attachement files");
            if (attachments == null || attachments.Count == 0)
            {
                Trace.TraceError("----Error----:no attachement");
                return;
            }

            //都是高版本
            Trace.TraceInformation("Get targeBackup mbdb file.");

            // Version 13 is the point from which this class places Notes paths under
            // Accounts/<id>/.
            bool sourceVersion = _sourceDeviceDb.iOSVersion.Major >= 13;
            bool targetVersion = _targetDeviceDb.iOSVersion.Major >= 13;

            List<MBFileRecord> targetMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();
            List<MBFileRecord> updateMbFileRecords = new List<MBFileRecord>();
            List<MBFileRecord> sourceMbFileRecords = null;

            sourceMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();

            // Newer source into older target: BuildLowPath strips the account prefix from the
            // source records in memory and keeps each previous key in oldKey, which is used below
            // to find the source file.
            if (sourceVersion && !targetVersion)
            {
                BuildLowPath(sourceMbFileRecords);
            }
            //针对低版本到高版本的支持
            if (!sourceVersion && targetVersion)
            {
                // Older source into newer target: the Accounts folder records have to be queued
                // first; if one can't be built, the whole transfer stops before anything is
                // copied.
                if (!CreateAccountFolder(targetMbFileRecords, sourceMbFileRecords, updateMbFileRecords))
                {
                    return;
                }
            }

            //针对高版本到高版本的支持
            if (sourceVersion && targetVersion)
            {
                // For each source record such as Accounts/LocalAccount/Media, its parent
                // Accounts/LocalAccount is added to the attachment list, so GetUniquePath also
                // covers account folders. This changes the attachmentFiles list held by the data
                // access object itself.
                foreach (var record in sourceMbFileRecords)
                {
                    if (!string.IsNullOrEmpty(record.Path))
                    {
                        if (record.Path.StartsWith("Accounts"))
                        {
                            //这里用Contains应该更合适，为了效率和逻辑取巧一下吧。
                            if (record.Path.EndsWith("Previews") || record.Path.EndsWith("Media"))
                            {
                                if (record.Path.Contains('/'))
                                {
                                    int index = record.Path.LastIndexOf('/');
                                    string path = record.Path.Substring(0, index);
                                    if (!attachments.Contains(path))
                                    {
                                        attachments.Add(path);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            List<string> uniquePath = new List<string>();
            try
            {
                foreach (var attachment in attachments)
                {
                    GetUniquePath(uniquePath, attachment, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("get mbdb path exception." + ex.Message);
                return;
            }

            foreach (var filePath in uniquePath.OrderBy(p => p).ToList())
            {
                // A path matches a source record when the record's path ends with it or with it
                // plus .encrypted, so one attachment path can select several records, e.g. both
                // Media/x and Accounts/A/Media/x.
                string encryptedPath = filePath + ".encrypted";
                var recordList = sourceMbFileRecords.FindAll(p =>
                {
                    if (!string.IsNullOrEmpty(p.Path))
                    {
                        if (p.Path.EndsWith(filePath) || p.Path.EndsWith(encryptedPath))
                        {
                            return p.Domain == _noteDomainName;
                        }
                    }
                    return false;
                });

                if (recordList != null && recordList.Count != 0)
                {
                    //如果iOS13的Notes不是以Accounts开头的，必须加上Accounts/xxx
                    foreach (var record in recordList)
                    {
                        string toIndertPath;
                        MBFileRecord mbFileRecord = record;
                        if (mbFileRecord != null)
                        {
                            toIndertPath = mbFileRecord.Path;

                            // Path choice by version: an older source gets the default account
                            // prefix on every path; when both are newer, only Media and Previews
                            // paths that lack the prefix get it; newer into older keeps the path
                            // BuildLowPath already stripped.
                            if (!sourceVersion && targetVersion)
                            {
                                //如果iOS13的Notes不是以Accounts开头的，必须加上Accounts/xxx
                                toIndertPath = @"Accounts/" + (_dataDal as NoteDAL).DefualtAccountZIDENTIFIER + "/" + toIndertPath;
                            }
                            else if (sourceVersion && targetVersion)
                            {
                                if (toIndertPath.StartsWith("Media") || toIndertPath.StartsWith("Previews"))
                                {
                                    //不以Accounts开头的Media，Previews需要插入/Accounts/xx
                                    toIndertPath = @"Accounts/" + (_dataDal as NoteDAL).DefualtAccountZIDENTIFIER + "/" + toIndertPath;
                                }
                                else
                                {
                                    toIndertPath = mbFileRecord.Path;
                                }
                            }

                            // The source file is located before the key can change. oldKey is set
                            // only by BuildLowPath; otherwise the record's current key names the
                            // source file.
                            var oldKey = string.IsNullOrEmpty(mbFileRecord.oldKey) ? mbFileRecord.key : mbFileRecord.oldKey;
                            var sourcePath = _sourceDeviceDb.GetSourceFilePath(oldKey, mbFileRecord);

                            bool isNew = false;
                            // Only when the target lacks this path is the record re-keyed.
                            // UpdateFileRecordValue_1 sets the new key and path,
                            // UpdateFileRecordValue_2 then replaces the old path inside the record
                            // blob, and the record is queued only if both succeed. If the target
                            // already has the path, the record keeps its source key and path.
                            if (targetMbFileRecords.Find(t => (t.Path == toIndertPath) && (t.Domain == mbFileRecord.Domain)) == null)
                            {
                                var oldPath = mbFileRecord.Path;

                                if (UpdateFileRecordValue_1(mbFileRecord, toIndertPath) && UpdateFileRecordValue_2(mbFileRecord, oldPath))
                                {
                                    isNew = true;
                                }
                            }

                            // Runs for every matched record, new or not, and may rename a preview
                            // and change the key again, so the target path below has to be
                            // computed after it.
                            CorrentMBFileRecord(mbFileRecord);

                            //在mbdb里存在，但文件不存在的情况走copy文件操作。
                            var targetPath = Path.Combine(Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key.Substring(0, 2)), mbFileRecord.key);

                            //如果为文件类型，且有实体文件
                            var fileType = mbFileRecord.Mode & 61440;
                            // The copy is always attempted, even when the target file exists. A
                            // failure counts only for file-type records (mode masked with 61440
                            // equal to 32768), so folder records fall through and can still be
                            // queued. -39, logged as lack of space, ends this path's remaining
                            // records, and other failures move on to the next record.
                            var rt = FileTool.CopyFile(sourcePath, targetPath);
                            if (rt != 0 && fileType == 32768)
                            {
                                if (rt == FileTool.DiskFullError)
                                {
                                    Trace.TraceWarning("not enough space to copy note attachment1.");
                                    break;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            if (isNew)
                            {
                                updateMbFileRecords.Add(mbFileRecord);
                            }
                        }
                    }
                }
            }

            try
            {
                // All queued records go into the manifest database in one call, with any Accounts
                // folder records first. A failure is logged and the copied files remain.
                if (updateMbFileRecords.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, updateMbFileRecords);
                }
            }

            catch (Exception ex)
            {
                Trace.TraceError("Transfer note attachment failed.Message:" + ex.ToString());
            }
        }

        //高->低
        protected override void TransferAttachmentHightToLow()
        {
            // Copies from a source backup into an older-layout target and rewrites the target's
            // record list. Source records whose path ends with an attachment path are re-pathed to
            // that attachment path when the source is at version 13 or later. Each file is copied
            // to backup/<key> if missing, and its record is added after
            // a successful copy. Media and Previews records are then moved to the end with
            // refreshed hashes.
            var attachments = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentHightToLow Note copy attachement files");
            if (attachments == null || attachments.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            //都是低版本
            Trace.TraceInformation("Get targeBackup mbdb file.");
            List<MBFileRecord> targetMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();
            if (targetMbFileRecords == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return;
            }
            List<MBFileRecord> sourceMbFileRecords = null;

            List<string> uniquePath = new List<string>();

            try
            {
                foreach (var attachment in attachments)
                {
                    GetUniquePath(uniquePath, attachment, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("get mbdb path exception." + ex.Message);
                return;
            }

            sourceMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();

            if (sourceMbFileRecords != null && sourceMbFileRecords.Count > 0)
            {
                bool sourceVersion = _sourceDeviceDb.iOSVersion.Major >= 13;
                // Unlike the other methods, the path list isn't sorted here, so records are added
                // in GetUniquePath order.
                foreach (var filePath in uniquePath)
                {
                    string fileItem = filePath;
                    var recordList = sourceMbFileRecords.FindAll(p =>
                    {
                        return !string.IsNullOrEmpty(p.Path) && p.Path.EndsWith(filePath);
                    });
                    if (recordList != null && recordList.Count != 0)
                    {
                        foreach (var record in recordList)
                        {
                            MBFileRecord mbFileRecord = record;
                            if (mbFileRecord != null)
                            {
                                // The source file is found by the key the record has before any
                                // re-keying below.
                                var sourcePath = _sourceDeviceDb.GetSourceFilePath(mbFileRecord.key, mbFileRecord);
                                bool isNew = false;
                                // The target lookup uses the attachment path rather than the
                                // source record path, because with a newer source the record is
                                // re-pathed to exactly that value.
                                if (targetMbFileRecords.Find(t => t.Path == fileItem && t.Domain == mbFileRecord.Domain) == null)
                                {
                                    isNew = true;
                                    // For a newer source only UpdateFileRecordValue_1 runs here:
                                    // the key and path change, the path inside the record blob is
                                    // not rewritten, and a failed re-key leaves the record out.
                                    if (sourceVersion)
                                    {
                                        isNew = false;
                                        if (UpdateFileRecordValue_1(mbFileRecord, fileItem))
                                        {
                                            isNew = true;
                                        }
                                    }
                                }

                                CorrentMBFileRecord(mbFileRecord);

                                //在mbdb里存在，但文件不存在的情况走copy文件操作。
                                var targetFilePath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                                // Only missing files are copied, and a record is added only after
                                // its copy succeeds; both failure branches end this path's
                                // remaining records.
                                if (!File.Exists(targetFilePath))
                                {
                                    var rt = FileTool.CopyFile(sourcePath, targetFilePath);
                                    if (rt != 0)
                                    {
                                        if (rt == FileTool.DiskFullError)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            break;
                                        }

                                    }
                                    else
                                    {
                                        if (isNew)
                                        {
                                            targetMbFileRecords.Add(mbFileRecord);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Every Media or Previews path is moved without an exact-domain check, since this list
            // was read with the Notes domain filter.
            List<MBFileRecord> needMovetemps = targetMbFileRecords.FindAll(t => t.Path.Contains("Media") || t.Path.Contains("Previews")).OrderBy(s => s.Path).ToList();
            for (var i = 0; i < needMovetemps.Count; i++)
            {
                targetMbFileRecords.Remove(needMovetemps[i]);
            }

            try
            {
                foreach (var mbFileRecord in needMovetemps)
                {
                    var backupFilePath = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecord.key);
                    if (File.Exists(backupFilePath))
                    {
                        var headerBytes = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(backupFilePath, mbFileRecord);

                        if (mbFileRecord.DataHash != headerBytes)
                        {
                            mbFileRecord.DataHash = headerBytes;
                        }
                    }

                    if (targetMbFileRecords.Find(t => t.key == mbFileRecord.key) == null)
                    {
                        targetMbFileRecords.Add(mbFileRecord);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Transfer note attachment failed.Message:" + ex.ToString());
            }
            WriteNewBackupItemMbdbFiles(targetMbFileRecords, _targetDeviceDb.QueryBackupPath);
        }

        //  低->高
        protected override void TransferAttachmentLowToHight()
        {
            // Copies from an older-layout source into a target that may be newer. Attachment paths
            // have to match source records exactly. For a target at version 13 or later, the
            // Accounts folder records are created first, and each record is moved under the fixed
            // Accounts/LocalAccount/ prefix with current timestamps and a freshly built manifest
            // blob. New records are inserted in one call at the end.
            var attachments = _dataDal.attachmentFiles;
            Trace.TraceInformation("-----Step-----:TransferAttachmentLowToHight Note copy attachement files");
            if (attachments == null || attachments.Count == 0)
            {
                Trace.TraceInformation("----Error----:no attachement");
                return;
            }

            Trace.TraceInformation("Get sourcebackup mbdb file.");
            List<MBFileRecord> sourceMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_sourceDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();
            List<MBFileRecord> targetMbFileRecords = ManifestManage.Instence.ReadManifestDataList(_targetDeviceDb.QueryBackupPath, p => p.Domain.Contains(_noteDomainName)).Select(p => p.MbFileRecord).ToList();

            List<MBFileRecord> updateMbFileRecords = new List<MBFileRecord>();
            List<string> uniquePath = new List<string>();

            try
            {
                foreach (var attachment in attachments)
                {
                    GetUniquePath(uniquePath, attachment, true);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("get mbdb path exception." + ex.Message);
                return;
            }

            bool targetVersion = _targetDeviceDb.iOSVersion.Major >= 13;
            if (targetVersion)
            {
                // If a folder record can't be built, nothing is copied.
                if (!CreateAccountFolder(targetMbFileRecords, sourceMbFileRecords, updateMbFileRecords))
                {
                    return;
                }
            }

            foreach (var filePath in uniquePath.OrderBy(p => p).ToList())
            {
                var recordList = sourceMbFileRecords.FindAll(p => filePath == p.Path);
                if (recordList != null && recordList.Count != 0)
                {
                    string toInsertPath = filePath;
                    if (targetVersion)
                    {
                        // This fixed folder is the one CreateAccountFolder creates, whereas the
                        // other methods prefix with the NoteDAL default account id.
                        toInsertPath = "Accounts/LocalAccount/" + toInsertPath;
                    }
                    foreach (var record in recordList)
                    {
                        if (record != null)
                        {
                            // sourcePath comes from the original key, before
                            // UpdateFileRecordValue_1 replaces it.
                            var sourcePath = _sourceDeviceDb.GetSourceFilePath(record.key, record);
                            bool isNew = false;
                            // The target check compares paths only, without a domain test. For an
                            // older target with no such path, the record is queued unchanged.
                            if (targetMbFileRecords.Find(t => t.Path == toInsertPath) == null)
                            {
                                isNew = true;
                                if (targetVersion)
                                {
                                    isNew = false;
                                    if (UpdateFileRecordValue_1(record, toInsertPath))
                                    {
                                        // All three timestamps get the same current value, and the
                                        // blob is rebuilt from the re-keyed record rather than
                                        // patched; whether the source file exists is passed to the
                                        // builder. The record is queued only when a blob comes
                                        // back.
                                        var stamp = (int)TimeStampConverter.ConvertCurrentToLowTime();
                                        record.aTimeSpan = stamp;
                                        record.bTimeSpan = stamp;
                                        record.cTimeSpan = stamp;

                                        byte[] fileByte = ManifestManage.Instence.CreateNoteManifestFileBytes(record, File.Exists(sourcePath));
                                        if (fileByte != null)
                                        {
                                            record.fileByte = fileByte;
                                            isNew = true;
                                        }
                                    }
                                }
                            }

                            // Runs after the blob is rebuilt, so a preview rename here patches the
                            // new blob.
                            CorrentMBFileRecord(record);

                            //在mbdb里存在，但文件不存在的情况走copy文件操作。
                            var targetPath = Path.Combine(Path.Combine(_targetDeviceDb.QueryBackupPath, record.key.Substring(0, 2)), record.key);

                            var fileType = record.Mode & 61440;
                            var rt = FileTool.CopyFile(sourcePath, targetPath);
                            // As in TransferAttachmentHightToHight, only failures on file-type
                            // records count, and -39 ends just this path's remaining records.
                            if (rt != 0 && fileType == 32768)
                            {
                                if (rt == FileTool.DiskFullError)
                                {
                                    Trace.TraceWarning("not enough space to copy note attachment1.");
                                    break;
                                }
                                else
                                {
                                    continue;
                                }

                            }
                            if (isNew)
                            {
                                updateMbFileRecords.Add(record);
                            }
                        }
                    }
                }
            }

            try
            {
                if (updateMbFileRecords.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, updateMbFileRecords);
                }
            }

            catch (Exception ex)
            {
                Trace.TraceError("Transfer note attachment failed.Message:" + ex.ToString());
            }
        }


        /// <summary>
        /// Gives preview files a numeric suffix for newer targets. For paths containing /Previews/,
        /// the part after the last hyphen in the file name is parsed, and a parsed value below 2
        /// leaves the path alone. Otherwise, at version 13 or later, -0 is inserted before the
        /// extension, and the record is re-keyed and its blob patched. Example: Preview.png has no
        /// hyphen and becomes Preview-0.png, Preview-1.png is kept, Preview-2.png becomes
        /// Preview-2-0.png. A hyphen at the very start is ignored because index must be above 0.
        /// </summary>
        private void CorrentMBFileRecord(MBFileRecord mbFileRecord)
        {
            if (mbFileRecord.Path.Contains("/Previews/"))
            {
                var keepPath = false;
                string stemp = Path.GetFileNameWithoutExtension(mbFileRecord.Path);
                var index = stemp.LastIndexOf("-");
                if (index > 0)
                {
                    index += 1;
                    if (int.TryParse(stemp.Substring(index, stemp.Length - index), out index))
                    {
                        if (index < 2)
                        {
                            keepPath = true;
                        }
                    }
                }

                if (!keepPath && _targetDeviceDb.iOSVersion.Major >= 13)
                {
                    var oldPath = mbFileRecord.Path;
                    var extension = Path.GetExtension(mbFileRecord.Path);
                    // Replace removes every occurrence of the extension text in the whole path,
                    // not only at the end, before -0 and the extension are appended.
                    string fileName = mbFileRecord.Path.Replace(extension, "") + "-0" + extension;
                    // The blob is patched only after the key update succeeds, using the path
                    // captured before it.
                    if (UpdateFileRecordValue_1(mbFileRecord, fileName))
                    {
                        UpdateFileRecordValue_2(mbFileRecord, oldPath);
                    }
                }
            }
        }

        /// <summary>
        /// Queues folder records for Accounts and Accounts/LocalAccount when neither the source
        /// (Notes domain only) nor the target list already has them. Either side having one means
        /// no record is made for it. The result is false only when building a record fails, and a
        /// failure for Accounts returns before LocalAccount is checked. The callers insert the
        /// queued records together with their attachment records.
        /// </summary>
        private bool CreateAccountFolder(List<MBFileRecord> targetMbFileRecords, List<MBFileRecord> sourceMbFileRecords, List<MBFileRecord> updateMbFileRecords)
        {
            MBFileRecord accountsRecord = sourceMbFileRecords.Find(t => t.Path == "Accounts" && t.Domain == _noteDomainName);
            MBFileRecord temp = targetMbFileRecords.Find(t => t.Path == "Accounts");
            if (accountsRecord == null && temp == null)
            {
                temp = CreateOneNoteRecord("Accounts");
                if (temp != null)
                {
                    updateMbFileRecords.Add(temp);
                }
                else
                {
                    Trace.TraceError("NoteRecoverDetail CreateOneNoteRecord Failed. Path is Accounts.");
                    return false;
                }
            }

            var local = sourceMbFileRecords.Find(t => t.Path == "Accounts/LocalAccount" && t.Domain == _noteDomainName);
            if (targetMbFileRecords.Find(t => t.Path == "Accounts/LocalAccount") == null && local == null)
            {
                temp = CreateOneNoteRecord("Accounts/LocalAccount");
                if (temp != null)
                {
                    updateMbFileRecords.Add(temp);
                }
                else
                {
                    Trace.TraceError("NoteRecoverDetail CreateOneNoteRecord Failed. Path is Accounts/LocalAccount.");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Builds a Notes-domain folder record: UpdateFileRecordValue_1 sets its key and path. It
        /// gets fixed owner ids, mode 16877 (masked with 61440 it gives 16384, not the file value
        /// 32768), zero length and current timestamps. Only the two account folders get fixed inode
        /// values. The blob is built for a record without a file. Returns null if the key or the
        /// blob can't be made.
        /// </summary>
        private MBFileRecord CreateOneNoteRecord(string path)
        {
            MBFileRecord mbFileRecord = new MBFileRecord();
            mbFileRecord.Domain = _noteDomainName;
            if (UpdateFileRecordValue_1(mbFileRecord, path))
            {
                mbFileRecord.UserId = 501;
                mbFileRecord.GroupId = 501;
                mbFileRecord.Mode = 16877;
                mbFileRecord.FileLength = 0;

                if (path == "Accounts")
                {
                    mbFileRecord.inode = 213902;
                }
                else if (path == "Accounts/LocalAccount")
                {
                    mbFileRecord.inode = 213903;
                }

                var stamp = (int)TimeStampConverter.ConvertCurrentToLowTime();
                mbFileRecord.aTimeSpan = stamp;
                mbFileRecord.bTimeSpan = stamp;
                mbFileRecord.cTimeSpan = stamp;

                byte[] fileByte = ManifestManage.Instence.CreateNoteManifestFileBytes(mbFileRecord, false);
                if (fileByte != null)
                {
                    mbFileRecord.fileByte = fileByte;
                    return mbFileRecord;
                }
                return null;
            }
            return null;
        }

        /// <summary>
        /// Notes\Media文件夹下的附件也需要更新Key！
        /// 经过实际测试，新的Key内部的值也需要修改！否则Notes附件仍然不会恢复。
        /// </summary>
        private bool UpdateFileRecordValue_1(MBFileRecord record, string newPath)
        {
            // Returns true without changes when the path is already newPath. Otherwise the key is
            // the lowercased result of CreateManifestFileKey on "<domain>-<newPath>", e.g.
            // "<domain>-Media/a" for Media/a, and the path fields are updated to match.
            bool isSuc = true;
            if (record.Path != newPath)
            {
                string newKey = string.Format("{0}-{1}", record.Domain, newPath);
                var newFileKey = ManifestManage.Instence.CreateManifestFileKey(newKey).ToLower();

                // On an empty key the record is left untouched and false is returned, so callers
                // skip the blob patch and don't queue the record.
                if (!string.IsNullOrEmpty(newFileKey))
                {
                    record.key = newFileKey;
                    record.Path = newPath;
                    record.PathBytes = System.Text.Encoding.UTF8.GetBytes(record.Path);
                    // PathByte1 stores the UTF-8 byte length cast to byte, so it equals the true
                    // length only for paths up to 255 bytes.
                    record.PathByte1 = (byte)record.PathBytes.Length;
                }
                else
                {
                    isSuc = false;
                    Trace.TraceError("NoteRecoverDetail UpdateFileRecordValue_1 Error.");
                    Trace.TraceError("Domain: " + record.Domain + " NewPath: " + newPath);
                }
            }
            return isSuc;
        }

        private bool UpdateFileRecordValue_2(MBFileRecord record, string oldPath)
        {
            // Has to be called after UpdateFileRecordValue_1, with the path from before that call;
            // an unchanged path needs no patch and returns true.
            if (record.Path == oldPath)
            {
                return true;
            }
            //convert bytes to plist
            bool isSuc = false;
            try
            {
                // The binary blob is turned into XML and read, and the first string in its
                // $objects list that equals oldPath is replaced with the new path. The plist is
                // then written back as binary. Returns false when no string matches, the write
                // gives null, or anything throws, such as a missing $objects entry.
                var plistObj = PListReadWrite.readPlist(ManifestManage.Instence.FormatPlistToXMLData(record.fileByte));
                bool isCheckKeyOk = false;
                if (plistObj != null)
                {
                    var dicInfo = plistObj as Dictionary<string, object>;
                    if (dicInfo != null)
                    {
                        var copyobj = dicInfo["$objects"];
                        if (copyobj != null)
                        {
                            var values = copyobj as List<object>;
                            if (values != null)
                            {
                                string path = null;
                                for (var i = 0; i < values.Count; i++)
                                {
                                    path = values[i] as string;
                                    if (path != null)
                                    {
                                        if (path == oldPath)
                                        {
                                            values[i] = record.Path;
                                            isCheckKeyOk = true;
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                }
                if (isCheckKeyOk)
                {
                    var fillbytes = ManifestManage.Instence.WriteBinaryManifestPlist(plistObj);
                    if (fillbytes != null)
                    {
                        record.fileByte = fillbytes;
                        isSuc = true;
                    }
                }
                if (!isSuc)
                {
                    Trace.TraceInformation("NoteRecoverDetail UpdateFileRecordValue_2 Error.");
                    Trace.TraceInformation("OldPath: " + oldPath + " NewPath: " + record.Path);
                }
            }
            catch (Exception ex)
            {
                isSuc = false;
                Trace.TraceError("NoteRecoverDetail UpdateFileRecordValue_2 Exception: " + ex.Message);
            }

            return isSuc;
        }

        /// <summary>
        /// Strips the account prefix from newer source records in memory so their paths fit an
        /// older target. The first pass collects, for every Accounts path ending in Previews or
        /// Media, the part up to and including its last slash, e.g. Accounts/LocalAccount/Previews
        /// gives Accounts/LocalAccount/. The second pass removes each collected prefix from every
        /// record path, recomputes the key and keeps the previous one in oldKey, and replaces the
        /// old path in the blob's $objects list.
        /// </summary>
        private void BuildLowPath(List<MBFileRecord> sourceMbFileRecords)
        {
            HashSet<string> pathsToBeRemoved = new HashSet<string>();
            foreach (var record in sourceMbFileRecords)
            {
                if (!string.IsNullOrEmpty(record.Path))
                {
                    if (record.Path.StartsWith("Accounts"))
                    {
                        //这里用Contains应该更合适，为了效率和逻辑取巧一下吧。
                        if (record.Path.EndsWith("Previews") || record.Path.EndsWith("Media"))
                        {
                            if (record.Path.Contains('/'))
                            {
                                int index = record.Path.LastIndexOf('/');
                                //比如Accounts/LocalAccount/Previews/1，remove掉Accounts/LocalAccount/
                                //加一为了支持末尾的/
                                string pathToRemove = record.Path.Substring(0, index + 1);
                                pathsToBeRemoved.Add(pathToRemove);
                            }
                        }
                    }
                }
            }

            foreach (var record in sourceMbFileRecords)
            {
                if (!string.IsNullOrEmpty(record.Path))
                {
                    var originalKey = record.key;
                    foreach (var s in pathsToBeRemoved)
                    {
                        string oldPath = record.Path;

                        // Replace removes the prefix wherever it appears. Records without it keep
                        // their path but still get their key recomputed and oldKey set, and with
                        // several collected prefixes these steps repeat once per prefix.
                        record.Path = record.Path.Replace(s, "");
                        string newKey = string.Format("{0}-{1}", record.Domain, record.Path);

                        // oldKey lets TransferAttachmentHightToHight find the file that the source
                        // backup still stores under the previous key.
                        record.oldKey = originalKey;
                        record.key = ManifestManage.Instence.CreateManifestFileKey(newKey).ToLower();

                        if (record.fileByte != null)
                        {
                            var isSuccess = false;

                            var plistObj = PListReadWrite.readPlist(ManifestManage.Instence.FormatPlistToXMLData(record.fileByte));
                            var isCheckKeyOk = false;
                            if (plistObj != null)
                            {
                                var dicInfo = plistObj as Dictionary<string, object>;
                                if (dicInfo != null)
                                {
                                    var copyobj = dicInfo["$objects"];
                                    if (copyobj != null)
                                    {
                                        var values = copyobj as List<object>;
                                        if (values != null)
                                        {
                                            string path = null;
                                            for (var i = 0; i < values.Count; i++)
                                            {
                                                path = values[i] as string;
                                                if (path != null)
                                                {
                                                    if (path == oldPath)
                                                    {
                                                        values[i] = record.Path;
                                                        isCheckKeyOk = true;
                                                        break;
                                                    }
                                                }
                                                else
                                                {
                                                    continue;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            if (isCheckKeyOk)
                            {
                                var fillbytes = ManifestManage.Instence.WriteBinaryManifestPlist(plistObj);
                                if (fillbytes != null)
                                {
                                    record.fileByte = fillbytes;
                                    isSuccess = true;
                                }
                            }

                            // A failed patch is only logged; the record keeps its new key and path
                            // with the unpatched blob.
                            if (!isSuccess)
                            {
                                Trace.TraceError("NoteRecoverDetail UpdateFileRecordValue_2 Error.");
                                Trace.TraceError("OldPath: " + oldPath + " NewPath: " + record.Path);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Refreshes the manifest checksums after the transfer. For version 10 or later, the path
        /// used is the subfolder named by the first two characters of ManifestRootKey, and the pair
        /// returned by UpdateManifestDBFile is written into the manifest database. Older backups
        /// are updated through UpdateTargetBackupItemMBDBFile at the backup root. The source backup
        /// is processed first when a source model with a version is set, then the target.
        /// </summary>
        protected override void UpdateDataManifest()
        {
            try
            {
                if (!string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
                {
                    var targetPath = "";
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        var keyFolder = ManifestRootKey.Substring(0, 2);
                        targetPath = Path.Combine(_targetDeviceDb.QueryBackupPath, keyFolder);
                    }
                    else
                    {
                        targetPath = _targetDeviceDb.QueryBackupPath;
                    }

                    // Only the three-argument constructor sets a source model; a null source or
                    // version skips straight to the target.
                    if (_sourceDeviceDb?.iOSVersion != null)
                    {
                        var sourcePath = "";
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            var keyFolder = ManifestRootKey.Substring(0, 2);
                            sourcePath = Path.Combine(_sourceDeviceDb.QueryBackupPath, keyFolder);
                        }
                        else
                        {
                            sourcePath = _sourceDeviceDb.QueryBackupPath;
                        }

                        //备份源包作一次中转，全部做中转
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            // Item1 and Item2 of the returned tuple are passed to UpdateManifestDB
                            // unchanged.
                            var fileMetaData = ManifestManage.Instence.UpdateManifestDBFile(sourcePath, ManifestRootKey);
                            ManifestManage.Instence.UpdateManifestDB(_sourceDeviceDb.QueryBackupPath, ManifestRootKey, fileMetaData.Item1, fileMetaData.Item2);
                        }
                        else
                        {
                            UpdateTargetBackupItemMBDBFile(sourcePath, ManifestRootKey);
                        }
                    }

                    // Source and target share one try block, so an exception while updating the
                    // source skips the target update, and every failure is reduced to one log line
                    // without the exception text.
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        var fileMetaData = ManifestManage.Instence.UpdateManifestDBFile(targetPath, ManifestRootKey);
                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, ManifestRootKey, fileMetaData.Item1, fileMetaData.Item2);
                    }
                    else
                    {
                        UpdateTargetBackupItemMBDBFile(targetPath, ManifestRootKey);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("InsertDeletedDataToDataBase method.Update MBDB failed: " + e);
            }
        }
    }
}
