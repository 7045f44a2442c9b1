/*
 * Backs up browser history by picking the UniversalSafariHistory items out of Data and serializing
 * them into the backup folder, and reads the same list back in Query; there are no attachments to
 * copy.
 */
using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SSafariHistory : Base
    {
        /// <summary>
        /// Backup and Query both build their paths from this constant as spelled, so changing it
        /// makes earlier backups unreadable.
        /// </summary>
        private const string _domainName = "calriVio.SafarHistory";

        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool result = false;
            var libraryBackupFolder = Path.Combine(saveFolder, GetFolderName(_domainName));

            var safariHistoryList = new List<UniversalSafariHistory>();
           
            foreach (var item in Data)
            {
                var im = item as UniversalSafariHistory;
                if (im != null)
                {
                    safariHistoryList.Add(im);
                }
            }

            // An empty selection triggers progress at zero and returns false without writing a
            // file.
            if (safariHistoryList.Count > 0)
            {
                _compressProportion = 0.3;
                TriggerProgress(0);
                result = SerializeModel(safariHistoryList, libraryBackupFolder);
            }
            else
            {
                TriggerProgress(0);
            }
            return result;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
        }

        public override void OnThreadPaused()
        {
        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            // A missing or unreadable list yields null rather than an empty list.
            var libraryBackupFolder = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            var safariHistorys = DeserializationModel<List<UniversalSafariHistory>>(libraryBackupFolder);
            return safariHistorys == null ? null : safariHistorys.OfType<object>().ToList();
        }
    }
}
