/*
 * Merges Line chat data between two backup folders. StartRecoveryData loads each backup's manifest
 * records for the two Line domains and copies the source Line.sqlite over the target's. It then
 * calls CopyAttachmentHightToHight, which copies attachment and thumbnail files into the target,
 * rewriting the source user ID in their paths to the target's, and inserts the new records into
 * the target manifest in one batch. Last, the database's manifest entry is refreshed with its new
 * size and SHA-1. The record lists are fields filled by StartRecoveryData, so the private copy
 * method depends on being called from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;

using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.Backup.DataExtract;
using calriVio.Utilities.FileOperation;

namespace calriVio.Social.iOS.Line.Merge
{
    public class MergeLine
    {
        private string _sourceBackupPath;
        private string _targetBackupPath;

        /// <summary>
        /// Filled only by StartRecoveryData, holding just the records from the two Line domains.
        /// </summary>
        private List<MBFileRecord> sourceMbFileRecords;
        private List<MBFileRecord> targetMbFileRecords;

        private const string _lineDomainName = "AppDomain-jp.naver.line";
        private const string _lineOtherDomainName = "AppDomainGroup-group.com.linecorp.line";
        private const string _lineLikeDomainName = "line";

        /// <summary>
        /// Carries a percentage and the name of the item just handled; after the attachment batch
        /// insert it is raised with 80, and at the end with 100.
        /// </summary>
        public event Action<double, string> MergeProgress;

        /// <summary>
        /// Starts true and is set false only when the target user ID cannot be found; nothing
        /// resets it, so it stays false for later calls on the same instance.
        /// </summary>
        bool NeedReplace = true;

        public MergeLine(string sourceBackupPath, string targetBackupPath)
        {
            _sourceBackupPath = sourceBackupPath;
            _targetBackupPath = targetBackupPath;
        }

        public bool StartRecoveryData()
        {
            // Both the app domain and the app group domain are read, so records from either can be
            // matched later.
            sourceMbFileRecords = ManifestManage.Instence.GetMBFileRecords(_sourceBackupPath, (p => (_lineDomainName.Equals(p.Domain) || _lineOtherDomainName.Equals(p.Domain))));
            targetMbFileRecords = ManifestManage.Instence.GetMBFileRecords(_targetBackupPath, (p => (_lineDomainName.Equals(p.Domain) || _lineOtherDomainName.Equals(p.Domain))));


            MBFileRecord sourceLine = sourceMbFileRecords.Find(p => p.Path.Contains("Messages/Line.sqlite"));
            MBFileRecord targetLine = targetMbFileRecords.Find(p => p.Path.Contains("Messages/Line.sqlite"));

            //如果来的设备备份没有 line.sqlite，就不需要替换（低版本到高版本的情况）
            if (sourceLine == null) return false;

            // Backup files are stored in a folder named by the first two characters of their key,
            // so every key must be at least two characters long.
            string sourceFile = Path.Combine(_sourceBackupPath, sourceLine.key.Substring(0, 2), sourceLine.key);
            // When the target has no database entry, the source key is reused, so the copy lands
            // at the same relative location it has in the source.
            string targetFile = Path.Combine(_targetBackupPath, targetLine == null ? sourceLine.key.Substring(0, 2) : targetLine.key.Substring(0, 2), targetLine == null ? sourceLine.key : targetLine.key);

            FileTool.CopyFile(sourceFile, targetFile);
            bool attachmentsMerged = CopyAttachmentHightToHight();
            (long fileSize, byte[] sha1bytes) updateMainfestDBFile = ManifestManage.Instence.UpdateManifestDBFile(Path.Combine(_targetBackupPath, (targetLine == null ? sourceLine.key : targetLine.key).Substring(0, 2)), targetLine == null ? sourceLine.key : targetLine.key);
            ManifestManage.Instence.UpdateManifestDB(_targetBackupPath, targetLine == null ? sourceLine.key : targetLine.key, updateMainfestDBFile.fileSize, updateMainfestDBFile.sha1bytes);

            MergeProgress?.Invoke(100, "Manifest.db");
            return attachmentsMerged;
        }

        private bool CopyAttachmentHightToHight()
        {
            Trace.TraceInformation("Start CopyAttachment line atta.");
            // The target list being null means its manifest could not be read, so nothing is
            // copied and the caller still goes on to update the database entry.
            if (targetMbFileRecords == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return true;
            }

            //遍历MbFileRecord的Path，找uerid，在MbFileRecord的Path中找到userid
            List<MBFileRecord> targetDatabaseRecords = targetMbFileRecords.FindAll(p => p.Path.Contains("Messages/Line.sqlite") || p.Path.Contains("talk.sqlite"));
            string targetUserID = string.Empty;
            if (targetDatabaseRecords != null && targetDatabaseRecords.Count >= 1)
            {
                // Of several matching records, the last is used; for a path like
                // "a/b/c/U1/Messages/Line.sqlite" the split gives element 3 as "U1".
                string[] targetUserStrArr = targetDatabaseRecords.LastOrDefault().Path.Split('/');//取最后一条
                if (targetUserStrArr.Length >= 4)
                {
                    targetUserID = targetUserStrArr[3];
                }
            }
            if (string.IsNullOrEmpty(targetUserID))
            {
                NeedReplace = false;
                Trace.TraceInformation("Target UserID Not Found.");
            }

            List<MBFileRecord> copyMBFileRecords = new List<MBFileRecord>();

            // Without a target user ID, every source Line record is a candidate and paths are
            // copied unchanged, relying on the filter below.
            List<MBFileRecord> sourceFindAll = NeedReplace ? sourceMbFileRecords.FindAll(d => d.Path.Contains("Message Attachments") || d.Path.Contains("Message Thumbnails")) : sourceMbFileRecords;
            //获取源mbdbfile，如果不是Line需要全量复制，除上面的假数据中的重复文件PrivateStore,Applicaton Support,Documents,高速到低速文件需替换的文件。
            if (sourceFindAll == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return true;
            }
            if (sourceFindAll.Count == 0)
            {
                Trace.TraceInformation("Source mbfile count is zero.");
                return true;
            }

            string sourceUserID = string.Empty;
            List<MBFileRecord> sourceDatabaseRecords = sourceMbFileRecords.FindAll(p => p.Path.Contains("Messages/Line.sqlite") || p.Path.Contains("talk.sqlite"));

            if (sourceDatabaseRecords != null && sourceDatabaseRecords.Count >= 1)
            {
                string[] sourceUserStrArr = sourceDatabaseRecords.LastOrDefault().Path.Split('/');
                if (sourceUserStrArr.Length >= 4)
                {
                    sourceUserID = sourceUserStrArr[3];
                }
            }

            if (string.IsNullOrEmpty(sourceUserID))
            {
                Trace.TraceInformation("Source UserID Not Found.");
                return true;
            }

            Trace.TraceInformation("Next foreach CurrsourceMbFileRecords");

            bool allCopied = true;
            foreach (var d in sourceFindAll)
            {
                MBFileRecord tmbFileRecord = null;
                string sourceFile = Path.Combine(Path.Combine(_sourceBackupPath, d.key.Substring(0, 2)), d.key);
                //文件夹的mode和普通文件的mode不一样
                int fileType = d.Mode & 0xF000;

                //源文件必须含有源系统id且目标中不存在。
                if (d.Path.Contains(sourceUserID) || (!NeedReplace && (d.Path.EndsWith("PrivateStore") || d.Path.EndsWith("Application Support") || d.Path.EndsWith("Documents") || fileType != 0x8000)))
                {
                    if (NeedReplace)
                    {
                        // Every occurrence of the source ID in the path is replaced, not just the
                        // user folder segment.
                        string newPath = d.Path.Replace(sourceUserID, targetUserID);
                        tmbFileRecord = ManifestManage.Instence.CreateMBFileRecordObject(d, newPath);
                    }
                    else
                    {
                        tmbFileRecord = d;
                    }
                    // The target location comes from the key of the record built above, not from
                    // the source key.
                    string targetFile = Path.Combine(Path.Combine(_targetBackupPath, tmbFileRecord.key.Substring(0, 2)), tmbFileRecord.key);
                    //如果数据库中不存在，再判断文件夹是否存在精准去重
                    if (!File.Exists(targetFile))
                    {
                        MBFileRecord targetMBFile = targetMbFileRecords.Find(t => t.Path == tmbFileRecord.Path && t.Domain == tmbFileRecord.Domain);

                        //数据库中不存去相同文件。需添加到数据库，同时拷贝文件
                        if (targetMBFile == null)
                        {
                            int copyResult = FileTool.CopyFile(sourceFile, targetFile);
                            if (copyResult != 0)
                            {
                                //磁盘不够
                                if (copyResult == FileTool.DiskFullError)
                                {
                                    // Stopping here leaves the remaining records unprocessed, but
                                    // those collected so far are still inserted into the manifest
                                    // below, and the pass reports failure.
                                    allCopied = false;
                                    break;
                                }
                                // Only a regular file's record needs its file; a folder's record
                                // has none to copy and is still listed.
                                if (fileType == 0x8000)
                                {
                                    continue;
                                }
                            }

                            copyMBFileRecords.Add(tmbFileRecord);

                            MergeProgress?.Invoke((double)copyMBFileRecords.Count / sourceMbFileRecords.Count * 100 - 30, Path.GetFileName(tmbFileRecord.Path));
                        }
                    }
                }
            }
            // A failed insert is traced and reported as failure; StartRecoveryData still goes on
            // to update the database entry and report 100.
            try
            {
                if (copyMBFileRecords.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetBackupPath, copyMBFileRecords);
                    MergeProgress?.Invoke(80, "Line.sqlite");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer line attachment Heigh to Heigh failed." + "Message:" + ex.ToString());
                return false;
            }
            return allCopied;
        }

    }
}
