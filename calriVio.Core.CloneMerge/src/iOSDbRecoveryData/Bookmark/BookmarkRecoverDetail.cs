/*
 * Bookmark recovery step that moves no attachment files; its only real work is updating a backup's
 * file manifest after the bookmark database has changed. UpdateDataManifest finds the database
 * file by a fixed file id, in a subfolder named by the id's first two characters for iOS 10 and
 * later and directly in the backup folder before that. It updates either the Manifest database
 * through ManifestManage or the MBDB file, first for the source backup when its version is known,
 * then for the target.
 */
using System;
using System.Diagnostics;
using calriVio.Core.Backup.DataExtract;
using System.IO;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Bookmark
{
    class BookmarkRecoverDetail : RecoverDetailBase
    {
        #region 构造
        /// <summary>
        /// Target-only constructor; _sourceDeviceDb stays unset.
        /// </summary>
        public BookmarkRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase) :
            base(false)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dALBase;
        }
        public BookmarkRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase) : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }


        #endregion

        /// <summary>
        /// Left empty: this recovery transfers no attachment files.
        /// </summary>
        protected override void TransferAttachmentFiles()
        {

        }
        protected override void TransferAttachmentHightToHight()
        {

        }
        protected override void TransferAttachmentHightToLow()
        {

        }
        protected override void TransferAttachmentLowToHight()
        {

        }

        protected override void UpdateDataManifest()
        {
            try
            {
                // Without a backup path no manifest is updated.
                if (!string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
                {
                    string folderPath = "";
                    string filePath = "";
                    // Source and target use the same file id, since the same database file is
                    // updated in both backups.
                    string TargetfileId = "d1f062e2da26192a6625d968274bfda8d07821e4";
                    string fileId = "d1f062e2da26192a6625d968274bfda8d07821e4";
                    // For iOS 10 the file lies at QueryBackupPath, then a folder of the id's first
                    // two characters, then the id; earlier versions keep it directly under
                    // QueryBackupPath.
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        string folderName = TargetfileId.Substring(0, 2);
                        folderPath = Path.Combine(_targetDeviceDb.QueryBackupPath, folderName);
                        filePath = Path.Combine(folderPath, TargetfileId);
                    }
                    else
                    {
                        folderPath = _targetDeviceDb.QueryBackupPath;
                        filePath = Path.Combine(folderPath, TargetfileId);
                    }
                    // The source manifest is updated only when its iOS version is known.
                    if (_sourceDeviceDb != null && _sourceDeviceDb.iOSVersion != null)
                    {
                        string managerFolderPath = "";
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            string folderName = fileId.Substring(0, 2);
                            managerFolderPath = Path.Combine(_sourceDeviceDb.QueryBackupPath, folderName);
                        }
                        else
                        {
                            managerFolderPath = _sourceDeviceDb.QueryBackupPath;
                        }
                        if (_sourceDeviceDb.iOSVersion.Major >= 10)
                        {
                            // The newIdLength and deleteBytes this returns are passed on to
                            // UpdateManifestDB for the backup root.
                            var manifestValues = ManifestManage.Instence.UpdateManifestDBFile(managerFolderPath, fileId);
                            ManifestManage.Instence.UpdateManifestDB(_sourceDeviceDb.QueryBackupPath, fileId, manifestValues.length, manifestValues.hash);
                        }
                        else
                        {
                            UpdateTargetBackupItemMBDBFile(managerFolderPath, fileId);
                        }
                    }
                    // The target manifest is updated after the source's.
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        var manifestValues = ManifestManage.Instence.UpdateManifestDBFile(folderPath, TargetfileId);
                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, TargetfileId, manifestValues.length, manifestValues.hash);
                    }
                    else
                    {
                        UpdateTargetBackupItemMBDBFile(folderPath, TargetfileId);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures are only traced; the caller is not told the manifest update failed.
                Trace.TraceError("InsertDeletedDataToDataBase method.Update MBDB failed: " + e);
            }
        }
    }
}
