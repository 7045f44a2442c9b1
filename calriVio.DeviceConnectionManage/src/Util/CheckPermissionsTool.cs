/*
 * Decides whether an Android phone is new enough to need its default text-message app handled,
 * then runs a loop that replaces or restores the system messaging app while asking
 * CheckMessagePermissionEvent subscribers whether to keep going. Device lookups go through
 * DeviceManager.Instance, so the device must already be known there. A single shared instance
 * holds the current HttpGrantedPermission request.
 */
using calriVio.Core.AndroidSupport.Communicate.Permission;
using System;

namespace calriVio.DeviceConnectionManage.Util
{
    public class CheckPermissionsTool
    {
        private static object _lockInit = new object();
        private static CheckPermissionsTool permissionsTool;
        public static CheckPermissionsTool Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (permissionsTool == null)
                    {
                        permissionsTool = new CheckPermissionsTool();
                    }
                    return permissionsTool;
                }
            }
        }
        private CheckPermissionsTool()
        {

        }

        /// <summary>
        /// Replaced on every CheckMessageDefaultApp call, so concurrent calls share and overwrite
        /// it.
        /// </summary>
        HttpGrantedPermission grantPermission;
        public event Func<MessagePermissionType, bool> CheckMessagePermissionEvent;

        /// <summary>
        /// 检查设备是否支持短信
        /// </summary>
        public bool IsSupportMesaage(string deviceNumber)
        {
            bool rtn = false;
            //4.1及以上的安卓设备才需要替换默认短信息应用
            var aVersion = DeviceManager.Instance.GetDevice(deviceNumber)?.AndroidDevice.ARDeviceInfo.DeviceBaseData?.androidVersion;
            Version vobj = new Version(1, 0, 0);

            // Strings like "5" fail Version.TryParse, so a bare integer is retried as major.0.0.
            int _version = 0;
            if (System.Version.TryParse(aVersion, out vobj))
            {
                // Example: "4.4.2" gives true; "4.1" parses with no build part and compares below
                // 4.1.1, giving false; "5" becomes 5.0.0 and gives true; anything else, or null,
                // gives false.
                rtn = vobj >= new Version(4, 1, 1);
            }
            else if (int.TryParse(aVersion, out _version))
            {
                vobj = new Version(_version, 0, 0);
                rtn = vobj >= new Version(4, 1, 1);
            }
            return rtn;

        }

        /// <summary>
        /// 检查设备默认的短信应用是否为系统短信应用
        /// </summary>
        /// <param name="deviceNumber"></param>
        public void CheckMessageDefaultApp(string deviceNumber, bool isRepleaseSystemMessage)
        {
            if (!IsSupportMesaage(deviceNumber))
            {
                return;
            }

            // Without a subscriber the loop below has no way to report or stop.
            if (this.CheckMessagePermissionEvent == null)
            {
                return;
            }
            string ip = DeviceManager.Instance.GetDevice(deviceNumber)?.AndroidDevice.ARDeviceInfo.IPAddressPort;
            if (string.IsNullOrEmpty(ip))
            {
                return;
            }

            var grantPermission = new HttpGrantedPermission(ip);
            this.grantPermission = grantPermission;
            if (isRepleaseSystemMessage)
            {
                // Each pass rereads IsSystemAppIsDefault; once the system app is no longer default
                // the event reports NotSystemApp and the method ends, otherwise ReplaceSystemApp
                // runs and the loop repeats while the event returns true.
                do
                {
                    if (!grantPermission.IsSystemAppIsDefault)
                    {
                        CheckMessagePermissionEvent(MessagePermissionType.NotSystemApp);
                        return;
                    }
                    grantPermission.ReplaceSystemApp();

                } while (CheckMessagePermissionEvent(MessagePermissionType.SystemApp));
            }
            else
            {
                // Mirror of the branch above: ResetSystemApp runs until the system app is default
                // or the event returns false; with several subscribers only the last return value
                // decides.
                do
                {
                    if (grantPermission.IsSystemAppIsDefault)
                    {
                        CheckMessagePermissionEvent(MessagePermissionType.SystemApp);
                        return;
                    }
                    grantPermission.ResetSystemApp();
                } while (CheckMessagePermissionEvent(MessagePermissionType.NotSystemApp));
            }

        }
    }
}
