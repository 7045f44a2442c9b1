/*
 * Copies system setting files from a source device backup into a target device backup and keeps
 * the target's file index in step with them. UpdateDeviceSystemRecord reads the file records of
 * both backups and first rewrites the target's device name. It then overwrites matching
 * preference, home-screen and accessibility files with the source's copies. Finally it either
 * inserts the newly gathered records into the index database (iOS 10 and later) or rewrites the
 * whole older-style record list. UpdateCameraRollBackupData deletes the target's camera roll files
 * and records and puts the source's in their place.
 */
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Db.iOSDeviceDbService;
using calriVio.DB.iOSModel;
using calriVio.Utilities;
using calriVio.Utilities.FileOperation;
using calriVio.Utilities.Helper;
using calriVio.Utilities.Plist;
using PhoneTrans.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.SystemFile
{
    /// <summary>
    /// Only the two internal update methods do any work; the transfer steps inherited from the base
    /// class all throw. A record's file is found by its key: on iOS 10 and later it sits under a
    /// subfolder named by the key's first two characters, otherwise directly in the backup folder.
    /// </summary>
    internal class SystemRecoverDetail : RecoverDetailBase
    {

        /// <summary>
        /// The source model is only read from, while the target's backup files and index are
        /// overwritten. Both models must carry an iOS version, a backup path and a query backup
        /// path, because every path below is built from them.
        /// </summary>
        public SystemRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb)
            : base(false)
        {
            _sourceDeviceDb = sourceDeviceDb;
            _targetDeviceDb = targetDeviceDb;
        }


        /// <summary>
        /// Any exception in the sequence is logged and swallowed. A failure part way through
        /// therefore leaves the target with whichever files had already been replaced.
        /// </summary>
        internal void UpdateDeviceSystemRecord()
        {
            Trace.TraceInformation("UpdateDeviceSystemRecord method.");
            // Holds records for target files that did not exist before the copy. Only the iOS 10+
            // branch inserts them into the index; the older branch writes tFileRecords as a whole
            // instead.
            List<MBFileRecord> AddMBFile = new List<MBFileRecord>();

            List<MBFileRecord> sFileRecords = null;
            try
            {
                // Both lists are read through QueryBackupPath, but the files their keys name are
                // read and written under BackupPath.
                sFileRecords = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath);
                List<MBFileRecord> tFileRecords = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath);
                // If either list is null or empty, nothing in the target is touched.
                if (sFileRecords == null || sFileRecords.Count == 0)
                {
                    Trace.TraceInformation("read source manifest file failed!");
                    return;
                }
                if (tFileRecords == null || tFileRecords.Count == 0)
                {
                    Trace.TraceInformation("read target manifest file failed!");
                    return;
                }
                // The device name is written into the target's own plist before any copying. That
                // plist is in none of the copy lists below, so the later overwrites leave the new
                // name in place.
                CopyDeviceName(tFileRecords);
                // Each name is matched with EndsWith against a record's Path, so it matches any
                // path that ends with it.
                string[] updatePreferencesArray = new string[] {
                    "preferences.plist", "OSThermalStatus.plist",
                    "com.apple.wifi.plist", "com.apple.accounts.exists.plist", "com.apple.captive.probe.plist"
            };
                string[] updateHomeDomainFileArray = new string[] {
                "OriginalLockBackground.cpbitmap", "LockoutStateJournal.plist", "LockBackgroundThumbnail.jpg", "LockBackground.cpbitmap",

                "IconState.plist"};
                string[] updateMediaDomainFileArray = new string[] {
                    "UserSettings.plist", "LockdownParameters.plist", "EffectiveUserSettings.plist","AppAccessibilityParameters.plist"
            };
                // Both lists go through the same helper, each matched only in its own domain.
                CopySettingsConfigue(AddMBFile, sFileRecords, tFileRecords, updatePreferencesArray, "SystemPreferencesDomain");
                CopySettingsConfigue(AddMBFile, sFileRecords, tFileRecords, updateHomeDomainFileArray, "HomeDomain");

                // DesiredIconState.plist gets its own handling. If the source has no such record,
                // the source's IconState.plist content is written over the target's
                // DesiredIconState.plist; otherwise the source's DesiredIconState.plist is copied
                // across. Contains also matches any path that merely includes the name.
                MBFileRecord sFile = sFileRecords.Find(t => t.Domain == "HomeDomain" && t.Path.Contains("DesiredIconState.plist"));
                if (sFile == null)
                {
                    MBFileRecord tFileIconState = tFileRecords.Find(t => t.Domain == "HomeDomain" && t.Path.Contains("DesiredIconState.plist"));
                    if (tFileIconState != null)
                    {
                        // Contains("IconState.plist") would also match a DesiredIconState path,
                        // but the source has just been shown to have none in HomeDomain. The first
                        // other HomeDomain path containing the name is used.
                        MBFileRecord sIconStateFile = sFileRecords.Find(t => t.Domain == "HomeDomain" && t.Path.Contains("IconState.plist"));
                        string sfilePath = "";
                        if (sIconStateFile == null)
                        {
                            sfilePath = "";
                        }
                        else if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            // Example: a key beginning "ab" resolves on iOS 10+ to
                            // BackupPath\ab\<key>, and on older versions to BackupPath\<key>.
                            sfilePath = Path.Combine(Path.Combine(_sourceDeviceDb.BackupPath, sIconStateFile.key.Substring(0, 2)), sIconStateFile.key);
                        }
                        else
                        {
                            sfilePath = Path.Combine(_sourceDeviceDb.BackupPath, sIconStateFile.key);
                        }
                        // If the source's IconState.plist is not on disk, the target's
                        // DesiredIconState.plist is left as it is.
                        if (File.Exists(sfilePath))
                        {
                            string tFile = "";
                            string tDir = "";
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                tDir = Path.Combine(_targetDeviceDb.BackupPath, tFileIconState.key.Substring(0, 2));
                                tFile = Path.Combine(tDir, tFileIconState.key);
                            }
                            else
                            {
                                tFile = Path.Combine(_targetDeviceDb.BackupPath, tFileIconState.key);
                            }
                            if (File.Exists(tFile))
                            {
                                try
                                {
                                    tFileIconState.fileByte = null;
                                    FileInfo sFileInfo = new FileInfo(sfilePath);
                                    if (File.Exists(tFile))
                                    {
                                        // The copy runs only if deletion succeeded. The index
                                        // entry is refreshed either way, from whatever file is
                                        // then on disk.
                                        if (FileTool.DeleteFile(tFile))
                                        {
                                            sFileInfo.CopyTo(tFile);
                                        }
                                        tFileIconState.fileByte = null;
                                        if (_targetDeviceDb.iOSVersion.Major >= 10)
                                        {
                                            // UpdateManifestDBFile reads the file in its subfolder
                                            // and returns two values. UpdateManifestDB then stores
                                            // those values for the key in the target's index
                                            // database.
                                            var fileInfo = ManifestManage.Instence.UpdateManifestDBFile(tDir, tFileIconState.key);
                                            ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.BackupPath, tFileIconState.key, fileInfo.Item1, fileInfo.Item2);
                                        }
                                        else
                                        {
                                            // On older backups the new hash is kept only on the
                                            // in-memory record. It reaches disk when
                                            // WriteNewBackupItemMbdbFiles writes tFileRecords at
                                            // the end.
                                            tFileIconState.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tFile, tFileIconState);
                                        }
                                    }
                                    else
                                    {
                                        if (FileTool.DeleteFile(tFile))
                                        {
                                            sFileInfo.CopyTo(tFile);
                                        }
                                        if (File.Exists(tFile))
                                        {
                                            tFileIconState.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tFile, tFileIconState);
                                        }
                                        AddMBFile.Add(tFileIconState);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // A failure here is logged, and the method goes on to the
                                    // accessibility files.
                                    Trace.TraceInformation("Update DesiredIconState.plist Exception. Error Message:" + ex.Message);
                                }
                            }
                        }
                    }
                }
                else
                {
                    MBFileRecord tFile = tFileRecords.Find(t => t.Domain == "HomeDomain" && t.Path.Contains("DesiredIconState.plist"));
                    if (tFile != null)
                    {
                        string tf = "";
                        string ifile = "";
                        string tDir = "";
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            ifile = Path.Combine(Path.Combine(_sourceDeviceDb.BackupPath, sFile.key.Substring(0, 2)), sFile.key);

                        }
                        else
                        {
                            ifile = Path.Combine(_sourceDeviceDb.BackupPath, sFile.key);
                        }
                        if (_targetDeviceDb.iOSVersion.Major >= 10)
                        {
                            tDir = Path.Combine(_targetDeviceDb.BackupPath, tFile.key.Substring(0, 2));
                            tf = Path.Combine(tDir, tFile.key);
                        }
                        else
                        {
                            tf = Path.Combine(_targetDeviceDb.BackupPath, tFile.key);
                        }
                        if (File.Exists(ifile))
                        {
                            FileInfo sFileInfo = new FileInfo(ifile);
                            // The target file must already exist for its index entry to be updated
                            // in place; otherwise the record is queued in AddMBFile for insertion.
                            if (File.Exists(tf))
                            {
                                if (FileTool.DeleteFile(tf))
                                {
                                    sFileInfo.CopyTo(tf);
                                }
                                tFile.fileByte = null;
                                if (_targetDeviceDb.iOSVersion.Major >= 10)
                                {
                                    var fileInfo = ManifestManage.Instence.UpdateManifestDBFile(tDir, tFile.key);
                                    ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.BackupPath, tFile.key, fileInfo.Item1, fileInfo.Item2);
                                }
                                else
                                {
                                    tFile.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tf, tFile);
                                }
                            }
                            else
                            {
                                if (FileTool.DeleteFile(tf))
                                {
                                    sFileInfo.CopyTo(tf);
                                }
                                if (File.Exists(tf))
                                {
                                    tFile.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tf, tFile);
                                }
                                AddMBFile.Add(tFile);
                            }
                        }
                    }
                }
                // Accessibility files are copied last, after the icon state, through the same
                // helper.
                CopySettingsConfigue(AddMBFile, sFileRecords, tFileRecords, updateMediaDomainFileArray, "MediaDomain");
                // The index is updated in one batch. On iOS 10+ only the newly gathered records
                // are inserted, since existing entries were already updated one by one. Older
                // versions rewrite the full target record list, including the changed hashes.
                if (_targetDeviceDb.iOSVersion.Major >= 10)
                {
                    if (AddMBFile.Count > 0)
                    {
                        ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.BackupPath, AddMBFile);
                    }
                }
                else
                {
                    WriteNewBackupItemMbdbFiles(tFileRecords, _targetDeviceDb.BackupPath);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceInformation(string.Format("Update System config failed.Message:{0},Stack:{1}", ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// For each name, takes the first source record and the first target record in domain
        /// whose Path ends with it. A name missing on either side, or whose
        /// source file is not on disk, is skipped. An existing target file is replaced and its
        /// index entry refreshed; when the target file is absent, the record goes into AddMBFile
        /// instead.
        /// </summary>
        private void CopySettingsConfigue(List<MBFileRecord> AddMBFile, List<MBFileRecord> sFileRecords, List<MBFileRecord> tFileRecords, string[] updatePreferencesArray, string domain)
        {
            foreach (string item in updatePreferencesArray)
            {
                MBFileRecord sfile = sFileRecords.Find(t => t.Domain == domain && t.Path.EndsWith(item));
                MBFileRecord tFile = tFileRecords.Find(t => t.Domain == domain && t.Path.EndsWith(item));
                if (tFile != null && sfile != null)
                {
                    string tf = "";
                    string ifile = "";
                    string tDir = "";
                    if (_sourceDeviceDb.iOSVersion.Major >= 10)
                    {
                        ifile = Path.Combine(Path.Combine(_sourceDeviceDb.BackupPath, sfile.key.Substring(0, 2)), sfile.key);

                    }
                    else
                    {
                        ifile = Path.Combine(_sourceDeviceDb.BackupPath, sfile.key);
                    }
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        tDir = Path.Combine(_targetDeviceDb.BackupPath, tFile.key.Substring(0, 2));
                        tf = Path.Combine(tDir, tFile.key);
                    }
                    else
                    {
                        tf = Path.Combine(_targetDeviceDb.BackupPath, tFile.key);
                    }
                    if (File.Exists(ifile))
                    {
                        FileInfo sFileInfo = new FileInfo(ifile);
                        if (File.Exists(tf))
                        {
                            if (FileTool.DeleteFile(tf))
                            {
                                sFileInfo.CopyTo(tf);
                            }
                            tFile.fileByte = null;
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                var fileInfo = ManifestManage.Instence.UpdateManifestDBFile(tDir, tFile.key);
                                ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.BackupPath, tFile.key, fileInfo.Item1, fileInfo.Item2);
                            }
                            else
                            {
                                tFile.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tf, tFile);
                            }
                        }
                        else
                        {
                            // Here the target file does not exist, so whether the copy runs
                            // depends on DeleteFile's result for a missing path. A hash is taken
                            // only if a file is there afterwards.
                            if (FileTool.DeleteFile(tf))
                            {
                                sFileInfo.CopyTo(tf);
                            }
                            if (File.Exists(tf))
                            {
                                tFile.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tf, tFile);
                            }
                            AddMBFile.Add(tFile);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Sets UserAssignedDeviceName in the target's com.apple.mobilegestalt.plist to the source
        /// device's name and leaves every other key as read. Nothing changes if the record or the
        /// file is missing, the plist is not a dictionary, or the key is absent; the key is never
        /// added.
        /// </summary>
        private void CopyDeviceName(List<MBFileRecord> tFileRecords)
        {
            MBFileRecord tFile = tFileRecords.Find(t => t.Domain == "SystemPreferencesDomain" && t.Path.EndsWith("com.apple.mobilegestalt.plist"));
            if (tFile != null)
            {
                string tf = "";
                string tDir = "";
                if (_targetDeviceDb.iOSVersion.Major >= 10)
                {
                    tDir = Path.Combine(_targetDeviceDb.BackupPath, tFile.key.Substring(0, 2));
                    tf = Path.Combine(tDir, tFile.key);
                }
                else
                {
                    tf = Path.Combine(_targetDeviceDb.BackupPath, tFile.key);
                }
                if (File.Exists(tf))
                {
                    tFile.fileByte = null;
                    var plistData = PListReadWrite.readPlist(tf);
                    if (plistData != null && plistData is Dictionary<string, object>)
                    {
                        var plistDic = plistData as Dictionary<string, object>;
                        if (plistDic.ContainsKey("UserAssignedDeviceName"))
                        {
                            plistDic["UserAssignedDeviceName"] = _sourceDeviceDb.DeviceName;
                            // The old file is removed first and the plist is written back in
                            // binary form. If deletion fails, the file is left untouched and the
                            // index is not updated.
                            if (FileTool.DeleteFile(tf))
                            {
                                PListReadWrite.writeBinary(plistDic, tf);
                                // The index is refreshed only when the write produced a file.
                                if (File.Exists(tf))
                                {
                                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                                    {
                                        var fileInfo = ManifestManage.Instence.UpdateManifestDBFile(tDir, tFile.key);
                                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.BackupPath, tFile.key, fileInfo.Item1, fileInfo.Item2);
                                    }
                                    else
                                    {
                                        tFile.DataHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(tf, tFile);
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the target's CameraRollDomain files and records with the source's. Unlike the
        /// settings method, it reads and writes under QueryBackupPath, and any exceptions reach the
        /// caller.
        /// </summary>
        internal void UpdateCameraRollBackupData()
        {
            Trace.TraceInformation("UpdateCameraRollBackupData method.");
            List<MBFileRecord> sNewFileRecords = null;
            List<MBFileRecord> sOldFileRecords = null;
            List<MBFileRecord> tNewFileRecords = null;
            List<MBFileRecord> tOldFileRecords = null;
            List<MBFileRecord> tAddFileRecords = new List<MBFileRecord>();
            // On iOS 10 and later no records are loaded, so a source of that kind contributes no
            // camera roll files.
            if (_sourceDeviceDb.iOSVersion.Major >= 10)
            {
                sNewFileRecords = null;
            }
            else
            {
                sOldFileRecords = ManifestManage.Instence.GetMBFileRecords(this._sourceDeviceDb.QueryBackupPath);

                if (sOldFileRecords != null && sOldFileRecords.Count > 0)
                {
                    // Source records with an empty Path are left out, so the only empty-Path
                    // record in play is the target's.
                    sNewFileRecords =
                        sOldFileRecords.FindAll(t => t.Domain == "CameraRollDomain" && !string.IsNullOrEmpty(t.Path));
                }
            }
            
            // When the target is iOS 10 or later, tOldFileRecords stays null, so every later step
            // guarded by it is skipped and the target is not changed.
            if (_targetDeviceDb.iOSVersion.Major >= 10)
            {
                tNewFileRecords = null;
            }
            else
            {
                tOldFileRecords = ManifestManage.Instence.GetMBFileRecords(this._targetDeviceDb.QueryBackupPath);

                if (tOldFileRecords != null && tOldFileRecords.Count > 0)
                {
                    tNewFileRecords =
                        tOldFileRecords.FindAll(t => t.Domain == "CameraRollDomain");
                }
            }
            MBFileRecord NominalFile = null;
            List<MBFileRecord> tOldFileRecord = new List<MBFileRecord>();

            // Every target camera roll file is deleted from disk and its record dropped. The
            // record with an empty Path is set aside as the insertion point; if several have an
            // empty Path, the last one is kept.
            if (tNewFileRecords != null && tNewFileRecords.Count > 0)
            {
                for (int i = 0; i < tNewFileRecords.Count; i++)
                {
                    MBFileRecord tFile = tNewFileRecords[i];
                    if (string.IsNullOrEmpty(tFile.Path))
                    {
                        NominalFile = tFile;
                    }
                    else
                    {
                        string tf = "";
                        if (_targetDeviceDb.iOSVersion.Major >= 10)
                        {
                            tf = Path.Combine(Path.Combine(_targetDeviceDb.QueryBackupPath, tFile.key.Substring(0, 2)), tFile.key);
                        }
                        else
                        {
                            tf = Path.Combine(_targetDeviceDb.QueryBackupPath, tFile.key);
                        }
                        if (File.Exists(tf))
                        {
                            File.Delete(tf);
                        }
                        if (_targetDeviceDb.iOSVersion.Major >= 10)
                        {
                            tOldFileRecord.Add(tFile);
                        }
                        else
                        {
                            // The loop walks tNewFileRecords, a separate list, so removing from
                            // tOldFileRecords does not shift the loop's indices.
                            tOldFileRecords.Remove(tFile);
                        }

                    }
                }
             
            }
            // This list only gains entries in the iOS 10+ branch above; the records are then
            // removed from the index database in one call.
            if (tOldFileRecord.Count > 0)
            {
                ManifestManage.Instence.DeleteManifestDB(_targetDeviceDb.QueryBackupPath, tOldFileRecord);
            }
            // Example: a target older than iOS 10 with a source of iOS 10 or later arrives here
            // with sNewFileRecords null. The camera roll is then only cleared, and the reduced
            // list is written back.
            if (tOldFileRecords != null && tOldFileRecords.Count > 0)
            {
                if (sNewFileRecords != null && sNewFileRecords.Count > 0)
                {
                    // The query is deferred and sorted by Path. It is enumerated only when
                    // inserted into the list or turned into one.
                    var recoverRecords = from t in sNewFileRecords
                                         orderby t.Path
                                         select t;
                    // The index must be above 0. If the empty-Path record is missing (-1) or first
                    // in the list, the source records are not added, although their files are
                    // still copied below.
                    int index = tOldFileRecords.IndexOf(NominalFile);
                    if (index > 0)
                    {
                        if (_targetDeviceDb.iOSVersion.Major >= 10)
                        {
                            tAddFileRecords = recoverRecords.ToList();
                        }
                        else
                        {
                            // Example: with the anchor at position 5 and three source records, the
                            // records go to 6 to 8. Removing the anchor then shifts them to 5 to
                            // 7, so the sorted records take the anchor's place.
                            tOldFileRecords.InsertRange(index + 1, recoverRecords);
                            tOldFileRecords.Remove(NominalFile);
                        }
                    }
                    // Each source file is copied under its own key, so the target file names match
                    // the records just inserted. Missing source files are skipped, and an existing
                    // target file with the same key is replaced.
                    foreach (MBFileRecord sFile in sNewFileRecords)
                    {
                        string sf = "";
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            sf = Path.Combine(Path.Combine(_sourceDeviceDb.QueryBackupPath, sFile.key.Substring(0, 2)), sFile.key);
                        }
                        else
                        {
                            sf = Path.Combine(_sourceDeviceDb.QueryBackupPath, sFile.key);
                        }
                        if (File.Exists(sf))
                        {
                            string tf = "";
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                tf = Path.Combine(Path.Combine(_targetDeviceDb.QueryBackupPath, sFile.key.Substring(0, 2)), sFile.key);
                            }
                            else
                            {
                                tf = Path.Combine(_targetDeviceDb.QueryBackupPath, sFile.key);
                            }
                            if (File.Exists(tf))
                            {
                                File.Delete(tf);
                            }
                            File.Copy(sf, tf);
                        }
                    }
                }
                if (_targetDeviceDb.iOSVersion.Major >= 10)
                {
                    if (tAddFileRecords.Count > 0)
                    {
                        ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, tAddFileRecords);
                    }
                }
                else
                {
                    // The whole target list is written back, without the old camera roll records
                    // and with the source's records added.
                    WriteNewBackupItemMbdbFiles(tOldFileRecords, _targetDeviceDb.QueryBackupPath);
                }
            }
        }


        /// <summary>
        /// These base-class transfer steps are not supported here; calling any of them throws
        /// NotSupportedException.
        /// </summary>
        protected override void TransferAttachmentHightToHight()
        {
            throw new NotSupportedException();
        }

        protected override void TransferAttachmentLowToHight()
        {
            throw new NotSupportedException();
        }

        protected override void TransferAttachmentHightToLow()
        {
            throw new NotSupportedException();
        }

        protected override void TransferAttachmentFiles()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The base class's manifest step is not used either; the index is kept up to date inside
        /// the two update methods.
        /// </summary>
        protected override void UpdateDataManifest()
        {
            throw new NotSupportedException();
        }
    }
}
