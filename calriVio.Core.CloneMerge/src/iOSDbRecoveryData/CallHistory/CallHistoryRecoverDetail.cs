/*
 * Call history recovery step. It moves no attachment files; once the call history database has
 * changed, the target backup's index gets the database's new size and hash, for the newer store's
 * file when the target holds it and for the older one otherwise.
 */
using System;
using System.Diagnostics;
using System.IO;
using calriVio.DB.iOSDbManage.Keys;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.CallHistory
{
    class CallHistoryRecoverDetail : RecoverDetailBase
    {
        public CallHistoryRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase) : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        public CallHistoryRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase) : base(false)
        {
            _targetDeviceDb = targetDeviceDb;
            _dataDal = dALBase;
        }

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
                string key = BackupDataKey.NEW_CALLHISTORY_DB_NAME;
                string folder = _targetDeviceDb.iOSVersion.Major >= 10 ? Path.Combine(_targetDeviceDb.QueryBackupPath, key.Substring(0, 2)) : _targetDeviceDb.QueryBackupPath;
                if (!File.Exists(Path.Combine(folder, key)))
                {
                    key = BackupDataKey.OLD_CALLHISTORY_DB_NAME;
                }
                UpdateDatabaseManifest(_targetDeviceDb, key);
            }
            catch (Exception ex)
            {
                Trace.TraceError("UpdateDataManifest method.Update call history manifest failed:" + ex);
            }
        }
    }
}
