/*
 * Backs up reminders by picking the UniversalCalendar items out of Data and serializing them into
 * the backup folder, and reads the same list back in Query; there are no attachments to copy.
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
    class SReminder : Base
    {
        private const string _domainName = "calriVio.Reminder";

        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool result = false;
            var libraryBackupFolder = Path.Combine(saveFolder, GetFolderName(_domainName));

            var reminderList = new List<UniversalCalendar>();

            foreach (var item in Data)
            {
                var im = item as UniversalCalendar;
                if (im != null)
                {
                    reminderList.Add(im);
                }
            }

            // With nothing to save, progress is still triggered at zero and false is returned, so
            // an empty category reports as not backed up.
            if (reminderList.Count > 0)
            {
                // Set before the first progress call and before serializing.
                _compressProportion = 0.3;
                TriggerProgress(0);
                result = SerializeModel(reminderList, libraryBackupFolder);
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
            // _suffix is appended to the folder name before combining, which yields the same path
            // that the photo handler forms by appending after combining.
            var libraryBackupFolder = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            var reminders = DeserializationModel<List<UniversalCalendar>>(libraryBackupFolder);
            return reminders == null ? null : reminders.OfType<object>().ToList();
        }
    }
}
