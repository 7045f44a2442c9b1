/*
 * Merges one app domain's files from a source backup into a target backup, keeping an in-memory
 * record list for each side. CopyDeviceBackupAppDocument loads both lists on first use, clears the
 * target's records for the domain, copies each source file using the target's layout, and queues
 * or appends its record. UpdateTargetBackupItemMBDBFile must run afterwards to save the result.
 * Targets at major version 10 or above get the queued records inserted into the manifest database;
 * older targets get the whole legacy index rewritten and swapped in. Major version 10 also selects
 * the on-disk layout, where files sit in a subfolder named by the key's first two characters.
 */
using calriVio.Core.Backup.DataExtract;
using ManifestExtractService = calriVio.Core.Backup.DataExtract.ManifestExtractService;
using calriVio.Core.Backup.Model.ManifestModel;
using calriVio.Utilities.FileOperation;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace calriVio.Core.CloneMerge
{
    partial class AppDocumentCopyTool
    {
        /// <summary>
        /// Index records for each backup, loaded together by InitMbdbFileData when either is null;
        /// the target list is edited in place as domains are replaced.
        /// </summary>
        List<MBFileRecord> sourceMbFileRecords;
        List<MBFileRecord> targetMbFileRecords;
        private iOSDataModel _sourceDeviceDb;
        private iOSDataModel _targetDeviceDb;
        /// <summary>
        /// Records that are new to a target at major version 10 or above, held until
        /// UpdateTargetBackupItemMBDBFile inserts them into the manifest database.
        /// </summary>
        List<MBFileRecord> updateMBFile;

        public AppDocumentCopyTool(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb)
        {
            _sourceDeviceDb = sourceDeviceDb;
            _targetDeviceDb = targetDeviceDb;
        }

        /// <summary>
        /// Replaces the target's copy of every record in appDomain and does nothing if the source
        /// has none; any exception is only traced, so records and files handled before it stay
        /// changed.
        /// </summary>
        internal void CopyDeviceBackupAppDocument(string appDomain)
        {
            try
            {
                if (sourceMbFileRecords == null || targetMbFileRecords == null)
                {
                    InitMbdbFileData();
                }

                // FindAll returns an empty list rather than null, so the Count check is what skips
                // domains the source lacks.
                List<MBFileRecord> appDocument = sourceMbFileRecords.FindAll(p => p.Domain == appDomain);

                if (appDocument != null && appDocument.Count > 0)
                {
                    // Because the domain is cleared first, the path match below normally finds
                    // nothing, and each source record is treated as new.
                    RemoveTargetAppDomain(appDomain);

                    foreach (var item in appDocument)
                    {
                        string backkupPath = "";
                        // The source layout follows the source's own version, independent of the
                        // target: key "ab12…" maps to QueryBackupPath\ab\ab12… at 10 or above and
                        // to QueryBackupPath\ab12… below.
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            backkupPath = System.IO.Path.Combine(System.IO.Path.Combine(_sourceDeviceDb.QueryBackupPath, item.key.Substring(0, 2)), item.key);
                        }
                        else
                        {
                            backkupPath = Path.Combine(_sourceDeviceDb.QueryBackupPath, item.key);
                        }

                        MBFileRecord sameMbfile = null;
                        if (!string.IsNullOrEmpty(item.Path))
                        {
                            sameMbfile = targetMbFileRecords.Find(m => m.Path == item.Path && m.Domain == appDomain);
                        }

                        // Records for a target at 10 or above are held back for a database insert;
                        // legacy records join the list that will be written out whole.
                        if (sameMbfile == null)
                        {
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                updateMBFile.Add(item);
                            }
                            else
                            {
                                targetMbFileRecords.Add(item);
                            }
                        }

                        if (File.Exists(backkupPath))
                        {
                            string targetItemBackupPath = "";
                            // The target path uses the target's version, so a flat source file can
                            // land in a two-character subfolder.
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                targetItemBackupPath = System.IO.Path.Combine(System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, item.key.Substring(0, 2)), item.key);
                            }
                            else
                            {
                                targetItemBackupPath = Path.Combine(_targetDeviceDb.QueryBackupPath, item.key);
                            }

                            if (File.Exists(backkupPath))
                            {
                                FileInfo backupfi = new FileInfo(backkupPath);
                                // CopyTo without overwrite throws on an existing file, so the old
                                // copy is removed first; if that removal reports failure, the copy
                                // is skipped.
                                if (FileTool.DeleteFile(targetItemBackupPath))
                                {
                                    backupfi.CopyTo(targetItemBackupPath);
                                }
                            }

                            MBFileRecord sameFileItem = null;
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                sameFileItem = updateMBFile.Find(m => m.key == item.key);
                            }
                            else
                            {
                                // Legacy records are refreshed from the copied file through
                                // UpdateMBDBContentFileInfo, and the hash it returns is stored
                                // only when it differs.
                                sameFileItem = targetMbFileRecords.Find(m => m.key == item.key);

                                if (sameFileItem != null && File.Exists(targetItemBackupPath))
                                {
                                    string fileHash = ManifestExtractService.mbdb.UpdateMBDBContentFileInfo(targetItemBackupPath, sameFileItem);
                                    if (sameFileItem.DataHash != fileHash)
                                    {
                                        sameFileItem.DataHash = fileHash;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(ex.ToString());
            }

        }

        /// <summary>
        /// Loads both backups' index records and starts an empty list of records to insert.
        /// </summary>
        internal void InitMbdbFileData()
        {
            sourceMbFileRecords = ManifestManage.Instence.GetMBFileRecords(_sourceDeviceDb.QueryBackupPath);
            targetMbFileRecords = ManifestManage.Instence.GetMBFileRecords(_targetDeviceDb.QueryBackupPath);
            updateMBFile = new List<MBFileRecord>();
        }

        /// <summary>
        /// 移除目标备份中应用相关的文件
        /// </summary>
        /// <param name="appDomain"></param>
        private void RemoveTargetAppDomain(string appDomain)
        {
            // Targets that use the manifest database have the domain's rows deleted there and
            // dropped from the list, and no files are touched. Legacy targets delete each file
            // first and drop a record only when its deletion reports success.
            List<MBFileRecord> mbFileRecords = targetMbFileRecords.FindAll(app => app.Domain == appDomain);
            if (mbFileRecords != null)
            {
                if (_targetDeviceDb.iOSVersion.Major >= 10)
                {
                    ManifestManage.Instence.DeleteManifestDB(_targetDeviceDb.QueryBackupPath, mbFileRecords);
                    foreach (var item in mbFileRecords)
                    {
                        targetMbFileRecords.Remove(item);
                    }
                }
                else
                {
                    if (mbFileRecords.Count > 0)
                    {
                        for (int i = 0; i < mbFileRecords.Count; i++)
                        {
                            string key = "";
                            if (_targetDeviceDb.iOSVersion.Major >= 10)
                            {
                                key = System.IO.Path.Combine(System.IO.Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecords[i].key.Substring(0, 2)), mbFileRecords[i].key);
                            }
                            else
                            {
                                key = Path.Combine(_targetDeviceDb.QueryBackupPath, mbFileRecords[i].key);
                            }
                            if (FileTool.DeleteFile(key))
                            {
                                targetMbFileRecords.Remove(mbFileRecords[i]);
                            }
                        }
                    }
                }


            }
        }

        /// <summary>
        /// 更新iTunes备份中 Manifest.mbdb文件的应用中文件备份项
        /// </summary>
        internal void UpdateTargetBackupItemMBDBFile()
        {
            // Call this after all CopyDeviceBackupAppDocument calls, since both branches save the
            // accumulated state in one step.
            if (_targetDeviceDb.iOSVersion.Major >= 10)
            {
                if (updateMBFile.Count > 0)
                {
                    ManifestManage.Instence.InsertManifestDB(_targetDeviceDb.QueryBackupPath, updateMBFile);
                }
            }
            else
            {
                if (targetMbFileRecords != null)
                {
                    WriteNewBackupItemMbdbFiles(targetMbFileRecords, _targetDeviceDb.QueryBackupPath);
                }
            }
        }

        /// <summary>
        /// 重写iTunes备份下的新mbdb文件
        /// step1: new 一个Manifest-1.mbdb文件
        /// step2: write 备份数据
        /// step3: 重命名Manifest.mbdb文件为Manifest-copy.mbdb，重命名Manifest-1.mbdb文件为 Manifest.mbdb
        /// </summary>
        /// <param name="targetMbFileRecords"></param>
        /// <param name="backupPath"></param>
        private void WriteNewBackupItemMbdbFiles(List<MBFileRecord> targetMbFileRecords, string backupPath)
        {
            string currentMBFilePath = Path.Combine(backupPath, "Manifest.mbdb");

            // Each pass deletes the name it has just built, so the loop normally ends after one
            // step: with Manifest.mbdb present, the new index goes to Manifest-1.mbdb, and only a
            // delete that leaves the file behind moves it on to Manifest-2.mbdb. Without
            // Manifest.mbdb the loop never runs, and the new index targets Manifest.mbdb itself.
            int i = 1;

            Trace.TraceInformation("Next while (File.Exists(newMbFilePath))");

            string newMbFilePath = Path.Combine(backupPath, "Manifest.mbdb");
            while (File.Exists(newMbFilePath))
            {
                string mbfileName = "Manifest-" + i.ToString() + ".mbdb";

                newMbFilePath = Path.Combine(backupPath, mbfileName);
                FileTool.DeleteFile(newMbFilePath);

                i++;
            }

            Trace.TraceInformation("End while (File.Exists(newMbFilePath))");

            // A failed write is logged, and the renames below are skipped so the current index stays.
            if (!ManifestExtractService.mbdb.WriteMBDB(targetMbFileRecords, currentMBFilePath, newMbFilePath))
            {
                Trace.TraceInformation("write mbdb file failed. path:" + newMbFilePath);
                return;
            }

            // The copy of the current index uses the same scheme: Manifest-Copy.mbdb is cleared
            // first, and numbered Manifest-copy-N.mbdb names are tried only while a delete fails.
            string backupMBFilePath = Path.Combine(backupPath, "Manifest-Copy.mbdb");
            FileTool.DeleteFile(backupMBFilePath);

            int fileNo = 1;

            Trace.TraceInformation("Next while (File.Exists(backupMBFilePath))");

            while (File.Exists(backupMBFilePath))
            {
                string tempName = "Manifest-copy-" + fileNo.ToString() + ".mbdb";

                backupMBFilePath = Path.Combine(backupPath, tempName);
                FileTool.DeleteFile(backupMBFilePath);

                fileNo++;
            }

            Trace.TraceInformation("End while (File.Exists(backupMBFilePath))");

            try
            {
                Trace.TraceInformation("Start Move (currentMBFilePath, backupMBFilePath);");
                // The current index must move aside before the new one takes its name, because
                // File.Move fails when the destination exists; if the first move throws, the
                // second is not attempted and the old index stays in place.
                File.Move(currentMBFilePath, backupMBFilePath);

                Trace.TraceInformation("Start Move (newMbFilePath, currentMBFilePath);");
                File.Move(newMbFilePath, currentMBFilePath);

                Trace.TraceInformation("end move");
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("move MBFile.mbdb failed, stacktrace:" + ex.StackTrace.ToString() + "\r\n message:" + ex.Message);
                try
                {
                    if (!File.Exists(currentMBFilePath) && File.Exists(backupMBFilePath))
                    {
                        File.Move(backupMBFilePath, currentMBFilePath);
                    }
                }
                catch (Exception restoreEx)
                {
                    Trace.TraceInformation("restore MBFile.mbdb failed, message:" + restoreEx.Message);
                }
            }
        }
    }
}
