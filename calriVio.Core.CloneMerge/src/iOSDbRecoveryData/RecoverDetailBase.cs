/*
 * Copies app records from a source backup database into a target one, then moves the matching
 * attachment files and rewrites the target's Manifest.mbdb index. A subclass supplies _dataDal and
 * the two iOSDataModel fields, and implements the four version-specific attachment transfers and
 * UpdateDataManifest. StartRecoveryData runs a clone or a merge through _dataDal.
 * InsertOtherDataToDataBase inserts caller-supplied objects instead. Both forward _dataDal's
 * progress to this class's Progress event, transfer attachments only when _isAttach is set, and
 * finish with UpdateDataManifest. The protected manifest helpers build, update and write index
 * records, and swap the new index file in while keeping the old one as a copy.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using calriVio.DB.iOSDbManage;
using System.Data;
using calriVio.Utilities.TimeStamp;
using calriVio.Core.Backup.Model.ManifestModel;
using System.Diagnostics;
using calriVio.Utilities.FileOperation;
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Utilities;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData
{
    /// <summary>
    /// Base for one app's recovery. Every member that touches _dataDal needs a subclass to assign
    /// it first; otherwise the counters and both recovery steps throw NullReferenceException.
    /// </summary>
    public abstract class RecoverDetailBase
    {
        public iOSDataModel _sourceDeviceDb;
        public iOSDataModel _targetDeviceDb;
        protected DALBase _dataDal;
        /// <summary>
        /// Set only by the constructor. When false, both recovery paths skip attachment handling
        /// entirely.
        /// </summary>
        bool _isAttach;

        /// <summary>
        /// The counters are read straight from _dataDal, so they show whatever the last clone,
        /// merge or insert left there.
        /// </summary>
        public double TotalCount { get { return _dataDal.TotalCount; } }

        public double SuccessCount { get { return _dataDal.SuccessCount; } }

        protected abstract void TransferAttachmentHightToHight();

        protected abstract void TransferAttachmentLowToHight();
        protected abstract void TransferAttachmentHightToLow();
        protected abstract void TransferAttachmentFiles();
        protected abstract void UpdateDataManifest();

        public event Action<double> Progress;

        /// <summary>
        /// Subclasses that also move attachment files must pass true.
        /// </summary>
        protected RecoverDetailBase(bool isAttach = false)
        {
            this._isAttach = isAttach;
        }

        /// <summary>
        /// The base returns false; subclasses that support merging override this.
        /// </summary>
        public virtual bool MergeInsertDataToDataBase()
        {
            return false;
        }

        public virtual bool CloneAppDataToDataBase()
        {
            return false;
        }

        /// <summary>
        /// Adds filePath, then recursively adds each parent directory not already in the list.
        /// Normal paths stop once the last slash sits at index 19 or lower. For
        /// "Library/SMS/Attachments/ab/12/f.jpg" the slashes fall at 29, 26 and 23, so the list
        /// gains ".../ab/12", ".../ab" and "Library/SMS/Attachments", then stops at slash 11. Note
        /// attachments climb all the way to the first path segment.
        /// </summary>
        protected void GetUniquePath(List<string> uniquePathDict, string filePath, bool isNoteAttach = false)
        {
            // The incoming path is added even if it is already listed. Only parent directories are
            // checked for duplicates.
            uniquePathDict.Add(filePath);
            if (filePath.Contains(@"/"))
            {
                int index = -1;
                index = filePath.LastIndexOf(@"/");
                if (isNoteAttach)
                {
                    filePath = filePath.Substring(0, index);
                    // An already-listed parent ends the climb, because its own ancestors were
                    // added when it was first listed.
                    if (!uniquePathDict.Contains(filePath))
                    {
                        GetUniquePath(uniquePathDict, filePath, true);
                    }
                }
                else
                {
                    if (index > 19)
                    {
                        filePath = filePath.Substring(0, index);
                        if (!uniquePathDict.Contains(filePath))
                        {
                            GetUniquePath(uniquePathDict, filePath);
                        }
                    }
                }
            }
        }

        #region Write manifest files

        // Rename Manifest.mbdb -> Manifest-copy.mbdb
        // Rename the newly written Manifest-n.mbdb -> Manifest.mbdb
        protected void WriteNewBackupItemMbdbFiles(List<MBFileRecord> targetMbFileRecords, string backupPath)
        {
            var newMbFilePath = Path.Combine(backupPath, "Manifest.mbdb");
            int i = 1;
            Trace.TraceInformation("Next while (File.Exists(newMbFilePath))");
            // Each pass deletes Manifest-i.mbdb and then tests that same name, so the loop
            // normally ends after one pass with Manifest-1.mbdb as the write target.
            while (File.Exists(newMbFilePath))
            {
                var fileName = "Manifest-" + i + ".mbdb";
                newMbFilePath = Path.Combine(backupPath, fileName);
                FileTool.DeleteFile(newMbFilePath);
                i++;
            }
            Trace.TraceInformation("End while (File.Exists(newMbFilePath))");
            var currentMBFilePath = Path.Combine(backupPath, "Manifest.mbdb");
            // The new index is written beside the current one; a failed write is traced, and the
            // current index is left in place.
            if (!ManifestExtractService.mbdb.WriteMBDB(targetMbFileRecords, currentMBFilePath, newMbFilePath))
            {
                Trace.TraceInformation("write mbdb file failed. path:" + newMbFilePath);
                return;
            }

            var backupMBFilePath = Path.Combine(backupPath, "Manifest-Copy.mbdb");
            // The previous copy is deleted before the loop, so the loop normally does not run and
            // the old index moves to Manifest-Copy.mbdb.
            FileTool.DeleteFile(backupMBFilePath);

            int j = 1;
            Trace.TraceInformation("Next while (File.Exists(backupMBFilePath))");
            while (File.Exists(backupMBFilePath))
            {
                var fileName = "Manifest-copy-" + j + ".mbdb";
                backupMBFilePath = Path.Combine(backupPath, fileName);
                FileTool.DeleteFile(backupMBFilePath);
                j++;
            }
            Trace.TraceInformation("End while (File.Exists(backupMBFilePath))");
            try
            {
                Trace.TraceInformation("Start Move (currentMBFilePath, backupMBFilePath);");
                // Order matters: the current index must be moved aside before the new file can
                // take the Manifest.mbdb name. If the second move fails, the backup has no
                // Manifest.mbdb until the copy is restored.
                File.Move(currentMBFilePath, backupMBFilePath);
                Trace.TraceInformation("Start Move (newMbFilePath, currentMBFilePath);");
                File.Move(newMbFilePath, currentMBFilePath);
                Trace.TraceInformation("end move");
            }
            catch (Exception e)
            {
                Trace.TraceError("move MBFile.mbdb failed, stacktrace:" + e.StackTrace.ToString() + "\r\n message:" + e.Message);
                try
                {
                    if (!File.Exists(currentMBFilePath) && File.Exists(backupMBFilePath))
                    {
                        File.Move(backupMBFilePath, currentMBFilePath);
                    }
                }
                catch (Exception restoreExp)
                {
                    Trace.TraceError("restore MBFile.mbdb failed, message:" + restoreExp.Message);
                }
            }
        }
        #endregion

        #region Recover Step

        /// <summary>
        /// Needs both backup paths. Returns the clone or merge result. Attachments are still
        /// transferred after a failed or thrown database step, but the manifest is rewritten only
        /// on success.
        /// </summary>
        internal virtual bool StartRecoveryData(bool isClone)
        {
            if (string.IsNullOrEmpty(_sourceDeviceDb.QueryBackupPath) || string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
            {
                Trace.TraceInformation("Source backup path is null.");
                return false;
            }
            Trace.TraceInformation(string.Format("source version:{0},target version:{1}", _sourceDeviceDb.iOSVersion, _targetDeviceDb.iOSVersion));
            bool result = false;
            try
            {
                // Adding the event subscribes its current invocation list as a snapshot, so
                // handlers added to Progress after this line are not forwarded during this run.
                _dataDal.Progress += Progress;
                if (isClone)
                {
                    Trace.TraceInformation("----Step----:clone SMSData start");
                    result = _dataDal.CloneDataBaseTables();
                    Trace.TraceInformation("----Step----:clone SMSData finished");
                }
                else
                {
                    Trace.TraceInformation("----Step----:merge SMSData start");
                    result = _dataDal.InsertDataBaseTables();
                    Trace.TraceInformation("----Step----:Merge SMSData finished");
                }
                // Unsubscribing in both paths keeps repeated runs from forwarding each progress
                // report twice.
                _dataDal.Progress -= Progress;
            }
            catch (Exception exp)
            {
                if (_dataDal != null)
                {
                    _dataDal.Progress -= Progress;
                }
                Trace.TraceError("Insert DB Failed. Message:" + exp);
            }
            if (_isAttach && _dataDal.attachmentFiles.Count > 0)
            {

                // The four branches cover every source and target pair split at major version 10.
                // Exactly one transfer runs: 9 to 9 uses TransferAttachmentFiles, and 12 to 9 uses
                // TransferAttachmentHightToLow.
                if (_sourceDeviceDb.iOSVersion.Major < 10 && _targetDeviceDb.iOSVersion.Major < 10)//backup version ios9-
                {
                    TransferAttachmentFiles();
                }
                else if (_sourceDeviceDb.iOSVersion.Major >= 10 && _targetDeviceDb.iOSVersion.Major < 10)
                {
                    TransferAttachmentHightToLow();
                }
                else if (_sourceDeviceDb.iOSVersion.Major < 10 && _targetDeviceDb.iOSVersion.Major >= 10)
                {
                    TransferAttachmentLowToHight();
                }
                else if (_sourceDeviceDb.iOSVersion.Major >= 10 && _targetDeviceDb.iOSVersion.Major >= 10)
                {
                    TransferAttachmentHightToHight();
                }
            }
            // A failed database step leaves the manifest untouched, so the target index keeps
            // describing the old database file.
            if (result)
            {
                UpdateDataManifest();
            }
            return result;
        }

        /// <summary>
        /// Inserts caller-supplied objects into the target backup only; no source backup path is
        /// needed. Returns false on a missing path, null data or a failed insert, and true
        /// otherwise.
        /// </summary>
        public virtual bool InsertOtherDataToDataBase(List<object> datas)
        {
            bool result = false;
            if (string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
            {
                Trace.TraceInformation("Target backup path is null.");
                return false;
            }
            if (datas == null)
            {
                Trace.TraceInformation("Source datas is null.");
                return false;
            }
            Trace.TraceInformation(string.Format("SoureData Count:{0}target version:{1}", datas.Count, _targetDeviceDb.iOSVersion));
            try
            {
                Trace.TraceInformation("----Step----:Insert SMSData start");
                _dataDal.Progress += Progress;
                result = _dataDal.InsertUniversalToDataBase(datas);
                // The total is added to the shared result counter even when the insert returns
                // false.
                calriVio.Utilities.PTApplication.ResultDataManager.Instance.AddTotalCount(_dataDal.TotalCount);
                _dataDal.Progress -= Progress;
                Trace.TraceInformation("----Step----:Insert SMSData finished");
            }
            catch (Exception exp)
            {
                _dataDal.Progress -= Progress;
                Trace.TraceError("Insert DB Failed. Message:" + exp);
            }
            // Unlike StartRecoveryData, a failed insert here skips both the attachments and the
            // manifest update.
            if (!result)
            {
                return false;
            }
            // This path checks attaDataDic, not attachmentFiles, and chooses the target-version
            // variant only.
            if (_isAttach && _dataDal.attaDataDic.Count > 0)
            {
                if (_targetDeviceDb.iOSVersion.Major < 10)
                {
                    InsertAttachmentLow();
                }
                else if (_targetDeviceDb.iOSVersion.Major >= 10)
                {
                    InsertAttachmentHight();
                }
            }
            UpdateDataManifest();
            return true;
        }
        /// <summary>
        /// Both hooks are empty by default, so subclasses that don't override them copy no
        /// attachment files.
        /// </summary>
        protected virtual void InsertAttachmentHight()
        {
        }

        protected virtual void InsertAttachmentLow()
        {
        }

        /// <summary>
        /// Reloads the target's index records and refreshes the DataHash of the record whose key
        /// equals dbKey, hashing the file stored under that key name. The whole index is rewritten
        /// whenever records load, even if the key or the file is missing.
        /// </summary>
        protected void UpdateTargetBackupItemMBDBFile(string targetBackupPath, string dbKey)
        {
            var backupMBFileRecords = ManifestManage.Instence.GetMBFileRecords(targetBackupPath);
            if (backupMBFileRecords != null)
            {
                var dbRecord = backupMBFileRecords.Find(p => p.key == dbKey);
                if (dbRecord != null)
                {
                    var mbFilePath = Path.Combine(targetBackupPath, dbKey);
                    if (File.Exists(mbFilePath))
                    {
                        var dataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(mbFilePath, dbRecord);
                        dbRecord.DataHash = dataHash;
                    }
                }
                WriteNewBackupItemMbdbFiles(backupMBFileRecords, targetBackupPath);
            }
        }

        /// <summary>
        /// Writes the new size and hash of the database stored under key into the backup's index:
        /// Manifest.db from iOS 10, where the file sits in the subfolder named by the key's first
        /// two characters; Manifest.mbdb below, with the file in the backup folder.
        /// </summary>
        protected void UpdateDatabaseManifest(iOSDataModel backup, string key)
        {
            if (backup.iOSVersion.Major >= 10)
            {
                var (length, hash) = ManifestManage.Instence.UpdateManifestDBFile(Path.Combine(backup.QueryBackupPath, key.Substring(0, 2)), key);
                ManifestManage.Instence.UpdateManifestDB(backup.QueryBackupPath, key, length, hash);
            }
            else
            {
                UpdateTargetBackupItemMBDBFile(backup.QueryBackupPath, key);
            }
        }

        /// <summary>
        /// Builds an index record for a new file that the target index doesn't list yet. The key
        /// comes from "domain-path" through CreateManifestFileKey, lowercased, so the same domain
        /// and path always give the same key.
        /// </summary>
        protected MBFileRecord CreateMBFileRecordObject(string path, string domain)
        {
            MBFileRecord mbFileRecord = new MBFileRecord();
            mbFileRecord.Domain = domain;
            mbFileRecord.DomainBytes = Encoding.UTF8.GetBytes(mbFileRecord.Domain);
            // Lengths are stored in a single byte, and the cast keeps only the low 8 bits of
            // longer values.
            mbFileRecord.DomainByte1 = (byte)(mbFileRecord.DomainBytes.Length);

            mbFileRecord.Path = path;
            mbFileRecord.PathBytes = Encoding.UTF8.GetBytes(path);
            mbFileRecord.PathByte1 = (byte)(mbFileRecord.PathBytes.Length);

            string backupItemKeyString = string.Format("{0}-{1}", mbFileRecord.Domain, mbFileRecord.Path);
            mbFileRecord.key = ManifestManage.Instence.CreateManifestFileKey(backupItemKeyString).ToLower();

            mbFileRecord.AlwaysByte0 = 0xff;
            mbFileRecord.AlwaysByte1 = 0xff;
            mbFileRecord.LinkByte0 = 0xff;
            mbFileRecord.LinkByte1 = 0xff;
            mbFileRecord.propertybyte = new byte[] { 0 };

            mbFileRecord.Properties = new Property[0];

            // Each timestamp calls the clock separately, so the three values can differ if a
            // second boundary passes between calls.
            mbFileRecord.aTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            mbFileRecord.aTime = TimeStampConverter.ConvertLowToTime(mbFileRecord.aTimeSpan);
            mbFileRecord.bTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            mbFileRecord.bTime = TimeStampConverter.ConvertLowToTime(mbFileRecord.bTimeSpan);
            mbFileRecord.cTimeSpan = (int)TimeStampConverter.ConvertCurrentToLowTime();
            mbFileRecord.cTime = TimeStampConverter.ConvertLowToTime(mbFileRecord.cTimeSpan);

            mbFileRecord.UserId = 501;
            mbFileRecord.GroupId = 501;

            return mbFileRecord;
        }

        /// <summary>
        /// Serialises the record's fixed numeric fields into dbyte and stores their hex form in
        /// data. Fields are written in a fixed order: Mode (2 bytes), four zero bytes, inode,
        /// UserId, GroupId and the three time spans (4 bytes each), 30 bytes in all.
        /// </summary>
        public void GetMbFileDataString(MBFileRecord mbFileRecord)
        {
            List<byte> data = new List<byte>();

            byte[] bytertmp1 = new byte[2];
            // The freshly allocated array only supplies the byte count passed to ReverseBytes; it
            // is then replaced by the returned array.
            bytertmp1 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.Mode), 0, bytertmp1.Length);
            data.AddRange(bytertmp1);

            byte[] bytertmp2 = new byte[4];
            // Written as-is without reversal; being all zeros, its byte order makes no difference.
            bytertmp2 = BitConverter.GetBytes(0);
            data.AddRange(bytertmp2);

            byte[] bytertmp3 = new byte[4];
            bytertmp3 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.inode), 0, bytertmp3.Length);
            data.AddRange(bytertmp3);

            byte[] bytertmp4 = new byte[4];
            bytertmp4 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.UserId), 0, bytertmp4.Length);
            data.AddRange(bytertmp4);

            byte[] bytertmp5 = new byte[4];
            bytertmp5 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.GroupId), 0, bytertmp5.Length);
            data.AddRange(bytertmp5);

            byte[] bytertmp6 = new byte[4];
            bytertmp6 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.aTimeSpan), 0, bytertmp6.Length);
            data.AddRange(bytertmp6);

            byte[] bytertmp7 = new byte[4];
            bytertmp7 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.bTimeSpan), 0, bytertmp7.Length);
            data.AddRange(bytertmp7);

            byte[] bytertmp8 = new byte[4];
            bytertmp8 = ManifestExtractService.mbdb.ReverseBytes(BitConverter.GetBytes(mbFileRecord.cTimeSpan), 0, bytertmp8.Length);
            data.AddRange(bytertmp8);

            mbFileRecord.dbyte = data.ToArray();
            // The widths tell toHex how to group the bytes; its extra 8, 1 and 1 widths reach past
            // the 30 bytes built above.
            mbFileRecord.data = ManifestExtractService.mbdb.toHex(mbFileRecord.dbyte, new int[] { 2, 4, 4, 4, 4, 4, 4, 4, 8, 1, 1 });

        }
        #endregion
    }
}
