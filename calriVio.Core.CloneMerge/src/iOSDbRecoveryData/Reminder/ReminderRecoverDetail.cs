/*
 * Rewrites the target backup's index entry for the reminders database after it changes. The
 * database's backup file name depends on the target's iOS version. Where the file is looked up and
 * which index is updated also depend on that version. Any failure is caught and traced, so the
 * caller continues as if the update succeeded.
 */
using calriVio.Core.Backup.DataExtract;
using calriVio.DB.iOSDbManage;
using calriVio.DB.iOSModel;
using calriVio.DB.iOSModel.ReminderModel;
using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.Reminder
{
    class ReminderRecoverDetail : RecoverDetailBase
    {
        /// <summary>
        /// Chains to the target-only constructor first, so the target model and DAL are set before
        /// the source is stored.
        /// </summary>
        public ReminderRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase) : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        /// <summary>
        /// With this constructor the source model stays unset.
        /// </summary>
        public ReminderRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase) : base(false)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dALBase;
        }
        protected override void TransferAttachmentFiles()
        {
            throw new NotImplementedException();
        }

        protected override void TransferAttachmentHightToHight()
        {
            throw new NotImplementedException();
        }

        protected override void TransferAttachmentHightToLow()
        {
            throw new NotImplementedException();
        }

        protected override void TransferAttachmentLowToHight()
        {
            throw new NotImplementedException();
        }

        protected override void UpdateDataManifest()
        {
            try
            {
                // With an empty or null backup path, no index is touched.
                if (!string.IsNullOrEmpty(_targetDeviceDb.QueryBackupPath))
                {
                    string dataBaseHead ;
                    // From iOS 13 the file name comes from the DAL's reminder key; older versions
                    // use a fixed name.
                    string queryManifestName = _targetDeviceDb.iOSVersion.Major >= 13 ? _dataDal._reminderKey: "2041457d5fe04d39d0ab481178355df6781e6858";
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        // From iOS 10 backup files sit in a subfolder named by the first two
                        // characters of the file name, so a name beginning "ab" resolves to
                        // QueryBackupPath\ab.
                        dataBaseHead = queryManifestName.Substring(0, 2);
                        dataBaseHead = Path.Combine(_targetDeviceDb.QueryBackupPath, dataBaseHead);
                       var queryBackSourceFile = Path.Combine(dataBaseHead, queryManifestName);
                    }
                    else
                    {
                       dataBaseHead = _targetDeviceDb.QueryBackupPath;
                       var queryBackSourceFile = Path.Combine(dataBaseHead, queryManifestName);
                       var queryBackTargetFile = Path.Combine(dataBaseHead, queryManifestName);
                    }

                    // The manifest update is done in two steps. First, the stored file's new
                    // length and hash are computed from its subfolder, and then those values are
                    // written into the manifest database at the backup root.
                    if (_targetDeviceDb.iOSVersion.Major >= 10)
                    {
                        (long fileLengh, byte[] fileHash) = ManifestManage.Instence.UpdateManifestDBFile(dataBaseHead, queryManifestName);
                        ManifestManage.Instence.UpdateManifestDB(_targetDeviceDb.QueryBackupPath, queryManifestName, fileLengh, fileHash);
                    }
                    else
                    {
                        // Before iOS 10 the file is in the backup root, and the MBDB index is
                        // updated instead.
                        UpdateTargetBackupItemMBDBFile(dataBaseHead, queryManifestName);
                    }
                }
            }
            catch (Exception e)
            {
                Trace.TraceError("UpdateDataManifest method.Update MBDB failed: " + e);
            }
        }

    }
}
