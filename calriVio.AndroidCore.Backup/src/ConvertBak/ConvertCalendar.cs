/*
 * Copies every calendar account from the fetched data into a new SELLEVEXDevice, reporting progress
 * after each account, and saves it under the Clendar category. No download or thread work is
 * involved.
 */
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;

using calriVio.Utilities.Extensions;

using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertCalendar : IConvert
    {
        public ConvertCalendar(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            var result = new SELLEVEXDevice();
            double progress = 0;
            // Held as a double so that progress / count gives a fraction; with 4 accounts the
            // third reports 75. An empty list skips the loop and still saves an empty result.
            double count = _selleVexDevice.Account.Count;
            
            var progressEventArgs = new BackupProgressEventArgs()
            {
                TaskId = taskId
            };

            foreach (var account in _selleVexDevice.Account)
            {
                
                progress++;
                result.Account.Add(account);
                progressEventArgs.Name = account.CaName;
                progressEventArgs.progress = progress / count * 100;
                OnBackupProgressEvent(progressEventArgs);
            }

            SaveBak(result,MenuItemCategory.Clendar);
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
