/*
 * Saves the fetched device details as their own entry under the DeviceInfo category. When no
 * details were fetched it returns false and writes nothing.
 */
using System.IO;
using calriVio.AndroidCore.Backup.Model;
using calriVio.AndroidCore.Backup.Utils;

using calriVio.Utilities.Extensions;

using calriVio.Utilities.ThreadOperation;
using PhoneTrans.Enums.DeviceData;

namespace calriVio.AndroidCore.Backup.ConvertBak
{
    internal class ConvertDeviceInfo : IConvert
    {
        public ConvertDeviceInfo(SELLEVEXDevice selleVexDevice, string ip, string backupPath) : base(selleVexDevice, ip, backupPath)
        {
        }

        public override bool StartConvert(string taskId)
        {
            if (_selleVexDevice.Info == null)
                return false;
            var result = new SELLEVEXDevice();
            result.Info = _selleVexDevice.Info;

            // The backup folder is created here if it does not exist yet, for example when no
            // earlier converter downloaded a file.
            if (!Directory.Exists(_backupPath))
                Directory.CreateDirectory(_backupPath);
            SaveBak(result, MenuItemCategory.DeviceInfo);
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
