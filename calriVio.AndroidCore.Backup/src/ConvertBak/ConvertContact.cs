/*
 * Copies every contact from the fetched data into a new SELLEVEXDevice, reporting progress after each
 * one, and saves it under the Contact category.
 */
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;

using calriVio.Utilities.Extensions;

using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertContact : IConvert
    {
        public ConvertContact(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            var result = new SELLEVEXDevice();
            double progress = 0;
            var count = _selleVexDevice.Contact.Count;

            var progressEventArgs = new BackupProgressEventArgs()
            {
                TaskId = taskId
            };

            foreach (var contact in _selleVexDevice.Contact)
            {
                result.Contact.Add(contact);
                progress++;
                // The name is null when a contact has no CFullName.
                progressEventArgs.Name = contact.CFullName?.Value;
                // The double progress keeps the fraction; with 4 contacts the third reports 75. No
                // contacts means no division and an empty saved result.
                progressEventArgs.progress = progress / count * 100;
                OnBackupProgressEvent(progressEventArgs);
            }

            SaveBak(result,MenuItemCategory.Contact);
            return true;
        }

        public override void OnCurretnThreadSkiped(ThreadHandle handle)
        {
            
        }

        public override void OnThreadPaused()
        {
           
        }
    }
}
