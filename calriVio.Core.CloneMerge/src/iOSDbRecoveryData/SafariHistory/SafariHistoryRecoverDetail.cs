/*
 * Safari history recovery step. It moves no attachment files; once History.db has changed, the
 * target backup's index gets its new size and hash (the file of iOS 13 and later, or the older
 * one).
 */
using System;
using System.Diagnostics;
using calriVio.DB.iOSDbManage.Keys;

namespace calriVio.Core.CloneMerge.iOSDbRecoveryData.SafariHistory
{
    class SafariHistoryRecoverDetail : RecoverDetailBase
    {
        public SafariHistoryRecoverDetail(iOSDataModel sourceDeviceDb, iOSDataModel targetDeviceDb, DALBase dALBase) : this(targetDeviceDb, dALBase)
        {
            _sourceDeviceDb = sourceDeviceDb;
        }

        public SafariHistoryRecoverDetail(iOSDataModel targetDeviceDb, DALBase dALBase) : base(false)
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
                UpdateDatabaseManifest(_targetDeviceDb, _targetDeviceDb.iOSVersion.Major >= 13 ? BackupDataKey.SAFARIHISTORY_13_DB_NAME : BackupDataKey.SAFARIHISTORY_DB_NAME);
            }
            catch (Exception ex)
            {
                Trace.TraceError("UpdateDataManifest method.Update Safari history manifest failed:" + ex);
            }
        }
    }
}
