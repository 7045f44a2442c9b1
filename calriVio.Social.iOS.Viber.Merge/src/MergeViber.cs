/*
 * Copies a chat app's data from a source phone backup into a target backup. StartRecoveryData
 * reads the manifest records of one app domain from both backups into shared fields. It then
 * overwrites the target's Contacts.data file with the source one and calls
 * CopyAttachmentHightToHight, which adds source files the target lacks and inserts their manifest
 * records. Last, the target manifest entry for Contacts.data is updated. Each backup stores a file
 * in a subfolder named by the first two characters of its key. Progress goes out through
 * MergeProgress.
 */
using calriVio.Core.Backup.DataExtract;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Utilities.FileOperation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Social.iOS.Viber.Merge
{
    public class MergeViber
    {
        #region  Fields

        private string _sourceBackupPath;
        private string _targetBackupPath;
        /// <summary>
        /// Filled by StartRecoveryData and read by CopyAttachmentHightToHight, so that method only
        /// works after StartRecoveryData has set them.
        /// </summary>
        private List<MBFileRecord> sourceMbFileRecords;
        private List<MBFileRecord> targetMbFileRecords;

        private const string _viberDomainName = "AppDomainGroup-group.viber.share.container";
        private const string _viberDomainName2 = "AppDomain-com.viber";
        private const string _viberLikeDomainName = "viber";

        #endregion

        #region  Events

        /// <summary>
        /// Raised with a percentage and the name of the file just handled: 80 after the attachment
        /// records are inserted, 100 when the manifest update is done.
        /// </summary>
        public event Action<double, string> MergeProgress;

        #endregion

        #region  Constructors

       
        public MergeViber(string sourceBackupPath, string targetBackupPath)
        {
            _sourceBackupPath = sourceBackupPath;
            _targetBackupPath = targetBackupPath;
        }

        #endregion

        #region  Methods

        /// <summary>
        /// 开始恢复
        /// </summary>
        public bool StartRecoveryData()
        {
            // 从源设备backup中查询出所有viber记录
            var currMBFiles = ManifestManage.Instence.GetMBFileRecords(_sourceBackupPath,
                p => (_viberDomainName.Equals(p.Domain) ));
            // Both record lists hold only entries whose Domain equals _viberDomainName exactly.
            sourceMbFileRecords = currMBFiles;
            //从目标设备backup中查询出所有viber记录
            var targetMBFiles = ManifestManage.Instence.GetMBFileRecords(_targetBackupPath,
                p => (_viberDomainName.Equals(p.Domain) ));
            targetMbFileRecords = targetMBFiles;
            var tmpTargetMbfile = targetMbFileRecords.Find(p => p.Path.Contains("Contacts.data"));

            var tmpCurrMBFile = currMBFiles.Find(p => p.Path.Contains("Contacts.data"));

            // Without a source Contacts.data, nothing is copied and the target backup is left
            // untouched.
            if (tmpCurrMBFile == null)
            {
                return false; // 如果没有viber数据
            }

            // 导出ManifestDB中的contacts并且替换ManifestDb和合适的域文件
            string sourceFile = Path.Combine(_sourceBackupPath, tmpCurrMBFile.key.Substring(0, 2), tmpCurrMBFile.key);
            // If the target already has Contacts.data, that record's key is reused so the existing
            // file is overwritten; otherwise the source key is used.
            string targetFile = Path.Combine(_targetBackupPath, tmpTargetMbfile == null ? tmpCurrMBFile.key.Substring(0, 2) : tmpTargetMbfile.key.Substring(0, 2), tmpTargetMbfile == null ? tmpCurrMBFile.key : tmpTargetMbfile.key);
            FileTool.CopyFile(sourceFile, targetFile);

            //聊天记录的附件可能不在Contacts.data所在的domain中
            bool attachmentsMerged = CopyAttachmentHightToHight();

            // The two values returned for the chosen key are passed straight into
            // UpdateManifestDB, so these two calls must stay in this order.
            var dbfileinfo = ManifestManage.Instence.UpdateManifestDBFile(Path.GetDirectoryName(targetFile),
                tmpTargetMbfile == null ? tmpCurrMBFile.key : tmpTargetMbfile.key);
            ManifestManage.Instence.UpdateManifestDB(_targetBackupPath,
                tmpTargetMbfile == null ? tmpCurrMBFile.key : tmpTargetMbfile.key, dbfileinfo.Item1, dbfileinfo.Item2);

            MergeProgress?.Invoke(100, "Manifest.db");
            return attachmentsMerged;
        }

        /// <summary>
        /// Adds only, never replaces. A source file is skipped if its key file already exists in
        /// the target folder, or if the target manifest has a record with the same Domain and Path.
        /// Every record whose file is copied, and every record that is no regular file (a folder),
        /// is collected and inserted into the target manifest in one batch at the end. The result
        /// is false when a full disk stops the copy or the manifest insert fails.
        /// </summary>
        private bool CopyAttachmentHightToHight()
        {
            Trace.TraceInformation("Start CopyAttachment viber atta.");
            var targetMbFiles = targetMbFileRecords;
            // Null or empty record lists end the method early, with no copy and no manifest
            // change.
            if (targetMbFiles == null)
            {
                Trace.TraceInformation("read target mbdb file failed.");
                return true;
            }
            List<MBFileRecord> targetAttFiles = new List<MBFileRecord>();
            var currMBFiles = sourceMbFileRecords;
            if (currMBFiles == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return true;
            }

            if (currMBFiles.Count == 0)
            {
                Trace.TraceInformation("Source mbfile count is zero.");
                return true;
            }
            Trace.TraceInformation("Next foreach CurrsourceMbFileRecords");
            bool allCopied = true;
            foreach (var currmbfile in currMBFiles)
            {
                var currfile = Path.Combine(Path.Combine(_sourceBackupPath, currmbfile.key.Substring(0, 2)), currmbfile.key);
                int targetmode = currmbfile.Mode;
                var tmbFileRecord = currmbfile;
                // The target file keeps the source key, so both backups use the same subfolder and
                // name.
                var desfile = Path.Combine(Path.Combine(_targetBackupPath, tmbFileRecord.key.Substring(0, 2)), tmbFileRecord.key);

                if (File.Exists(desfile))//不替换只添加
                {
                    continue;
                }

                if (targetMbFiles.Find(t => (t.Path == tmbFileRecord.Path && t.Domain == tmbFileRecord.Domain)) != null)//不如果目标数据中已经存在相同Domain和Path值则不替换
                {
                    continue;
                }

                int result = FileTool.CopyFile(currfile, desfile);

                if (result != 0)
                {
                    if (result == FileTool.DiskFullError)
                    {
                        // This result ends the whole loop rather than skipping one file; other
                        // nonzero results skip a regular file's record (a folder's record has
                        // no file to copy and is still listed) and the loop goes on.
                        allCopied = false;
                        break;
                    }
                    if (tmbFileRecord.is_regular_file())
                    {
                        continue;
                    }
                }

                //找到了viber聊天记录的附件
                targetAttFiles.Add(tmbFileRecord);

                MergeProgress?.Invoke((double)targetAttFiles.Count / sourceMbFileRecords.Count * 100 - 30, Path.GetFileName(tmbFileRecord.Path));
            }

            try
            {
                if (targetAttFiles.Count > 0)
                {
                    // A failed insert is traced and reported as failure, and the files already
                    // copied stay in the target folder.
                    ManifestManage.Instence.InsertManifestDB(_targetBackupPath, targetAttFiles);
                    MergeProgress?.Invoke(80, "Contacts.data");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer viber attachment Heigh to Heigh failed." + "Message:" + ex.ToString());
                return false;
            }
            return allCopied;
        }

        #endregion

    }
}
