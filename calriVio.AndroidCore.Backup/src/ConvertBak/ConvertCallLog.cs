/*
 * Copies every call log entry from the fetched data into a new SELLEVEXDevice, reporting progress after
 * each entry with its CcName, and saves it under the History category.
 */
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;

using calriVio.Utilities.Extensions;

using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertCallLog : IConvert
    {
        public ConvertCallLog(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            var result = new SELLEVEXDevice();
            // Progress is a double, so dividing by the int count keeps the fraction. With 8
            // entries the second reports 25. An empty list skips the loop and saves an empty
            // result.
            double progress = 0;
            var count = _selleVexDevice.CallContact.Count;

            var progressEventArgs = new BackupProgressEventArgs()
            {
                TaskId = taskId
            };

            foreach (var calllog in _selleVexDevice.CallContact)
            {
                
                progress++;
                result.CallContact.Add(calllog);
                progressEventArgs.Name = calllog.CcName;
                progressEventArgs.progress = progress / count * 100;
                OnBackupProgressEvent(progressEventArgs);
            }

            SaveBak(result,MenuItemCategory.History);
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
