/*
 * Copies the messaging app's chat database and its attachment files from a source backup folder
 * into a target backup folder, then records them in the target manifest. StartRecoveryData is the
 * entry point. It copies the database file by its fixed key, runs the attachment pass, updates the
 * manifest entry for that key and raises a final progress event. The attachment pass reads
 * matching manifest records from both backups and rebuilds each source record under a new path and
 * key. It then copies the file and gathers the records the target lacks for one bulk insert.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Core.Backup.DataExtract;
using calriVio.DB.Manifest;
using System.Text;
using System.Linq;
using calriVio.Utilities.FileOperation;


namespace calriVio.Social.iOS.WhatsApp.Merge
{
    public class MergeWhatsApp
    {
        #region 属性字段

        /// <summary>
        /// Raised with a percentage and a file name. The ?. calls mean no subscriber is needed. It
        /// receives values from the attachment loop, 80 after the manifest insert and 100 at the
        /// end.
        /// </summary>
        public event Action<double, string> MergeProgress;

        string _sourceBackupPath;
        string _targetBackupPath;
        const string _whatsappLikeDomainName = "whatsapp";
        /// <summary>
        /// Every occurrence of this name in a source path is replaced by targetLineAttaParentDir,
        /// so Library/Preferences/x.plist becomes Message/Preferences/x.plist.
        /// </summary>
        const string sourceLineAttaParentDir = "Library";
        const string targetLineAttaParentDir = "Message";
        /// <summary>
        /// Domain of the chat database and its attachments. Manifest records are kept only when
        /// their domain equals this value exactly, and the placeholder records made for source
        /// entries whose file is missing get it too.
        /// </summary>
        const string _whatsappDomainName = "AppDomainGroup-group.net.whatsapp.WhatsApp.shared";

        #endregion

        #region 初始化
        /// <summary>
        /// Both arguments are backup root folders, and each stored file lives under a subfolder
        /// named by the first two characters of its key.
        /// </summary>
        public MergeWhatsApp(string sourceBackupPath, string targetBackupPath)
        {
            this._sourceBackupPath = sourceBackupPath;
            this._targetBackupPath = targetBackupPath;
        }


        #endregion

        #region 开始恢复数据
        /// <summary>
        /// The database file is copied before the attachment pass. Its manifest entry is updated
        /// afterwards from the tuple that UpdateManifestDBFile returns. The result is false when the
        /// attachment pass could not copy or record every attachment.
        /// </summary>
        public bool StartRecoveryData()
        {
            string strOldDBPath = Path.Combine(_sourceBackupPath, @"7c", @"7c7fba66680ef796b916b067077cc246adacf01d");
            string strNewDBPath = Path.Combine(_targetBackupPath, @"7c", @"7c7fba66680ef796b916b067077cc246adacf01d");

            FileTool.CopyFile(strOldDBPath, strNewDBPath, null);

            bool attachmentsMerged = CopyAttachmentHightToHight();

            ///更改manifest备份的数据库文件的key值
            string manifestDic = Path.Combine(_targetBackupPath, "7c7fba66680ef796b916b067077cc246adacf01d".Substring(0, 2));
            // Item1 and Item2 of the returned tuple go straight into UpdateManifestDB for the same
            // key.
            var newFileInfo = ManifestManage.Instence.UpdateManifestDBFile(manifestDic, "7c7fba66680ef796b916b067077cc246adacf01d");
            ManifestManage.Instence.UpdateManifestDB(_targetBackupPath, "7c7fba66680ef796b916b067077cc246adacf01d", newFileInfo.Item1, newFileInfo.Item2);

            MergeProgress?.Invoke(100, "Messages.db");

            return attachmentsMerged;
        }
        private bool CopyAttachmentHightToHight()
        {

            Trace.TraceInformation("Start CopyAttachment whatsapp atta.");

            //获取目标数据库记录，防止重复复制
            List<MBFileRecord> lsTargetMBFileRecord = ManifestManage.Instence.GetMBFileRecords(_targetBackupPath, w => _whatsappDomainName.Equals(w.Domain) && w.Path.Contains("Media"));
            List<MBFileRecord> lsNewMBFileRecord = new List<MBFileRecord>();

            // The source selection is wider than the target one. Besides Media paths, it takes
            // paths starting with either parent directory name, so those paths can be renamed
            // below.
            List<MBFileRecord> lsOldMBFileRecord = ManifestManage.Instence.GetMBFileRecords(_sourceBackupPath, w => _whatsappDomainName.Equals(w.Domain) && (w.Path.Contains("Media") || w.Path.StartsWith(sourceLineAttaParentDir) || w.Path.StartsWith(targetLineAttaParentDir)));

            // A null list ends the pass before any copy or manifest insert.
            if (lsOldMBFileRecord == null)
            {
                Trace.TraceInformation("read source mbdb file failed.");
                return true;
            }
            if (lsOldMBFileRecord.Count == 0)
            {
                Trace.TraceInformation("Source mbfile count is zero.");
                return true;
            }

            // The first target record, if there is one, supplies the domain for every rebuilt
            // record. With no target records, each record keeps its source domain.
            MBFileRecord srcmbFileRecord = lsTargetMBFileRecord.FirstOrDefault();
            bool allCopied = true;
            foreach (var v in lsOldMBFileRecord)
            {
                // Backup files are stored at root, then the first two key characters, then the
                // key.
                string sourceFilePath = Path.Combine(Path.Combine(_sourceBackupPath, v.key.Substring(0, 2)), v.key);

                string transferPath = v.Path.Replace(sourceLineAttaParentDir, targetLineAttaParentDir);

                // The key is recomputed from the domain and the new path, so the target file name
                // differs from the source one.
                MBFileRecord tmbFileRecord = CreateMBFileRecordObject(v, srcmbFileRecord, transferPath);

                string targetFilePath = Path.Combine(Path.Combine(_targetBackupPath, tmbFileRecord.key.Substring(0, 2)), tmbFileRecord.key);

                // An existing target file means this entry is already present, so it is skipped
                // without touching the manifest.
                if (File.Exists(targetFilePath)) continue;

                if (!File.Exists(sourceFilePath) && lsTargetMBFileRecord.Find(t => t.Path == tmbFileRecord.Path) != null) continue; //sourceFilePath和sourceFileInfo为非法shadow文件情况

                // These two preference files are never carried over, so the target's own copies
                // stay in place.
                if (tmbFileRecord.Path == "Message/Preferences/group.net.whatsapp.WhatsApp.shared.plist") continue;
                if (tmbFileRecord.Path == "Message/Preferences/net.whatsapp.WhatsApp.plist") continue;


                // This match on path and domain decides whether a manifest record must be added
                // after copying.
                MBFileRecord targetMBFileRecord = lsTargetMBFileRecord.Find(t => t.Path == tmbFileRecord.Path && t.Domain == tmbFileRecord.Domain);

                int copyResult = FileTool.CopyFile(sourceFilePath, targetFilePath, null);
                // Breaking here leaves the later records uncopied, but the records gathered so far
                // are still inserted below, and the pass reports failure.
                if (copyResult == FileTool.DiskFullError)//将复制文件目的路径的上一级文件夹的文件复制失败
                {
                    allCopied = false;
                    break;
                }
                // A result of 0 counts as success, and the record is queued only if the target
                // manifest lacks it.
                if (copyResult == 0)
                {
                    if (targetMBFileRecord == null)
                    {
                        lsNewMBFileRecord.Add(tmbFileRecord);
                    }
                }

                // When the source file is absent, a zero-length placeholder record is queued
                // instead. Its key is built the same way as those of the rebuilt records.
                if (!File.Exists(sourceFilePath) && targetMBFileRecord == null)
                {
                    var newFileAttrInfo = ManifestManage.Instence.CreateMBFileRecordObject(transferPath, _whatsappDomainName);
                    newFileAttrInfo.FileLength = 0;
                    newFileAttrInfo.Path = transferPath;
                    newFileAttrInfo.ProtectionClass = 0;
                    newFileAttrInfo.Mode = 16877;
                    newFileAttrInfo.inode = v.inode;
                    newFileAttrInfo.flag = 0;

                    string keyName = string.Format("{0}-{1}", newFileAttrInfo.Domain, newFileAttrInfo.Path);
                    newFileAttrInfo.key = ManifestManage.Instence.CreateManifestFileKey(keyName).ToLower();

                    lsNewMBFileRecord.Add(newFileAttrInfo);
                }
                // Progress is the share of queued records minus 30, so 160 of 200 gives 80 - 30 =
                // 50.
                MergeProgress?.Invoke(((double)lsNewMBFileRecord.Count / lsOldMBFileRecord.Count * 100 - 30), Path.GetFileName(v.Path));
            }

            try
            {
                // All new records go into the target manifest in one call. An exception there is
                // logged and the pass reports failure; StartRecoveryData still goes on to update the
                // database entry.
                if (lsNewMBFileRecord.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetBackupPath, lsNewMBFileRecord);
                    MergeProgress?.Invoke(80, "Manifest.db");
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("Transfer line attachment failed." + "Message:" + ex.ToString());
                return false;
            }
            return allCopied;
        }
        #endregion

        #region 构造数据库记录
        /// <summary>
        /// The domain fields come from target when it is given. The path fields and key come from
        /// the new path, and everything else is copied from source.
        /// </summary>
        private MBFileRecord CreateMBFileRecordObject(MBFileRecord source, MBFileRecord target, string path)
        {
            MBFileRecord tmbFileRecord = new MBFileRecord();

            //部分source和target一样
            if (target != null)
            {
                tmbFileRecord.Domain = target.Domain;
                tmbFileRecord.DomainBytes = target.DomainBytes;
                tmbFileRecord.DomainByte1 = target.DomainByte1;
            }
            else
            {
                tmbFileRecord.Domain = source.Domain;
                tmbFileRecord.DomainBytes = source.DomainBytes;
                tmbFileRecord.DomainByte1 = source.DomainByte1;
            }
            //部分source和target不一样
            tmbFileRecord.Path = path;

            // PathByte1 holds the UTF-8 byte count, not the character count: four ASCII characters
            // plus one two-byte character give 6.
            tmbFileRecord.PathBytes = Encoding.UTF8.GetBytes(path);
            tmbFileRecord.PathByte1 = (byte)tmbFileRecord.PathBytes.Length;
            // The key is made from "domain-path" and lowercased, the same way placeholder keys are
            // built.
            string keyName = string.Format("{0}-{1}", tmbFileRecord.Domain, tmbFileRecord.Path);
            tmbFileRecord.key = ManifestManage.Instence.CreateManifestFileKey(keyName).ToLower();

            //公共部分
            tmbFileRecord.AlwaysByte0 = source.AlwaysByte0;
            tmbFileRecord.AlwaysByte1 = source.AlwaysByte1;
            tmbFileRecord.AlwaysBytes = source.AlwaysBytes;
            tmbFileRecord.LinkByte0 = source.LinkByte0;
            tmbFileRecord.LinkByte1 = source.LinkByte1;
            tmbFileRecord.propertybyte = source.propertybyte;
            tmbFileRecord.Properties = source.Properties;
            tmbFileRecord.PropertyCount = source.PropertyCount;
            tmbFileRecord.aTimeSpan = source.aTimeSpan;
            tmbFileRecord.aTime = source.aTime;
            tmbFileRecord.bTimeSpan = source.bTimeSpan;
            tmbFileRecord.bTime = source.bTime;
            tmbFileRecord.cTimeSpan = source.cTimeSpan;
            tmbFileRecord.cTime = source.cTime;
            tmbFileRecord.UserId = source.UserId;

            tmbFileRecord.GroupId = source.GroupId;
            tmbFileRecord.Mode = source.Mode;
            tmbFileRecord.flag = source.flag;
            tmbFileRecord.FileLength = source.FileLength;
            tmbFileRecord.inode = source.inode;
            tmbFileRecord.data = source.data;
            tmbFileRecord.dbyte = source.dbyte;
            tmbFileRecord.Encryption_Key = source.Encryption_Key;
            tmbFileRecord.DataHash = source.DataHash;
            return tmbFileRecord;
        }
        #endregion
    }
}
