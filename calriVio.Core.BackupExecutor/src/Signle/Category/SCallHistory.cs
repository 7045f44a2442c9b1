/*
 * Backs up call-log records by collecting the UniversalCallHistory items from Data and serializing
 * them as one list under a folder named from _domainName. Query loads that list back as plain
 * objects. Query appends _suffix to the same folder name, so the two paths must stay in step.
 */
using calriVio.Core.Backup.Model;
using calriVio.Utilities;
using PhoneTrans.Enums.DeviceData;
using Shared.BasicData;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace calriVio.Core.BackupExecutor.Signle.Category
{
    class SCallHistory : Base
    {
        const string _domainName = "calriVio.CallLog";
        public override bool Backup(MenuItemCategory category, string saveFolder, string deviceNumber)
        {
            bool success = false;
            string savePath = Path.Combine(saveFolder, GetFolderName(_domainName));

            List<UniversalCallHistory> contacts = new List<UniversalCallHistory>();

            // Items of any other type in Data are ignored.
            foreach (var item in Data)
            {
                if (item is UniversalCallHistory)
                {
                    contacts.Add(item as UniversalCallHistory);
                }
            }
            // Nothing is written when no call-log item is found: progress is reported as 0 and
            // false is returned.
            if (contacts.Count > 0)
            {
                _compressProportion = 0.3;
                this.TriggerProgress(0);
                success = SerializeModel(contacts, savePath);
            }
            else
            {
                this.TriggerProgress(0);
            }
            return success;
        }

        public override void OnCurretnThreadSkiped(Utilities.ThreadOperation.ThreadHandle handle)
        {

        }

        public override void OnThreadPaused()
        {

        }

        public override List<object> Query(MenuItemCategory category, string backupPath, CancellationTokenSource cancellation)
        {
            string path = Path.Combine(backupPath, GetFolderName(_domainName) + _suffix);
            List<UniversalCallHistory> contacts = this.DeserializationModel<List<UniversalCallHistory>>(path);
            // A null from the deserializer is passed on as null, not as an empty list.
            if (contacts == null)
            {
                return null;
            }
            return contacts.OfType<object>().ToList();

        }
    }
}
