/*
 * Scans the Windows portable (MTP) devices into one shared static collection and then either
 * probes a single device or reads tag and content data from all of them. Each public entry point
 * clears `DeviceCollection` and calls `Refresh` before walking it, and each device is opened with
 * `Connect` and closed with `Disconnect` around every read. `GetProtableDeviceObject` does not
 * refresh; it searches whatever the last scan left and stores its match in `_portableDevice`. The
 * folder helpers flatten a device folder tree into a list of files.
 */
using System;
using System.Collections.Generic;
using calriVio.Core.AndroidSupport.Utility;

namespace calriVio.Core.AndroidSupport.Protable
{
    public static class PortableDeviceManager
    {
        /// <summary>
        /// Shared by every method here; the public `DeviceCollection` setter can swap it out, so
        /// the methods that check `_deviceCollection != null` guard against a caller having set it
        /// to null.
        /// </summary>
        private static PortableDeviceCollection _deviceCollection = new PortableDeviceCollection();
        /// <summary>
        /// Set only by `GetProtableDeviceObject` on a match; a failed search leaves the previous
        /// device here, so it can refer to a device from an earlier scan.
        /// </summary>
        public static PortableDevice _portableDevice = null;

        public static PortableDeviceCollection DeviceCollection
        {
            get { return _deviceCollection; }
            set { _deviceCollection = value; }
        }

        /// <summary>
        /// 检测当前MTP设备是否连接并且有效
        /// </summary>
        /// <param name="vpid"></param>
        /// <returns></returns>
        public static int CheckMTPPortableDevice(string vpid)
        {
            // Returns -1 for a null or empty `vpid`, 0 when the matched device connects and
            // `CheckExistContent` succeeds, and 1 in every other case, including no match or a
            // failed `Connect`.
            if (string.IsNullOrEmpty(vpid))
            {
                return -1;
            }
            vpid = vpid.ToLower();
            if (DeviceCollection.Count > 0)
            {
                // Emptying the collection first means the loop below only sees devices that the
                // `Refresh` in this call reports, not ones left from an earlier scan.
                DeviceCollection.Clear();
            }
            _deviceCollection.Refresh();
            int exit = 1;
            if ((_deviceCollection != null) && (_deviceCollection.Count > 0))
            {
                for (int i = 0; i < DeviceCollection.Count; i++)
                {
                    PortableDevice device = DeviceCollection[i];
                    // A device with no id is matched as "unknown", so a `vpid` such as "kno" can
                    // still select it.
                    string mDeviceId = string.IsNullOrEmpty(device.DeviceId) ? "unknown" : device.DeviceId.ToLower();
                    if (mDeviceId.Contains(vpid))
                    {
                        if (device.Connect())
                        {
                            if (device.CheckExistContent())
                            {
                                exit = 0;
                            }
                            device.Disconnect();
                        }
                        // Only the first device whose id contains `vpid` is tried; later matches
                        // are not checked even if this one fails to connect.
                        break;
                    }
                }
            }
            return exit;
        }


        /// <summary>
        /// 主要是初始化windows设备获取设备中的文件信息
        /// </summary>
        public static void InitWindowsPortableDevics()
        {
            // Same clear-then-`Refresh` order as `CheckMTPPortableDevice`, so tag and folder data
            // are read only for the devices found now.
            if (DeviceCollection.Count > 0)
            {
                DeviceCollection.Clear();
            }
            _deviceCollection.Refresh();
            int windowsPortableDevicesCount = _deviceCollection.Count;
            for (int i = 0; i < DeviceCollection.Count; i++)
            {
                GetProDeviceContent(DeviceCollection[i]);
            }
        }


        /// <summary>
        /// 获取设备中的标签信息
        /// </summary>
        /// <param name="device"></param>
        private static void GetProDeviceContent(PortableDevice device)
        {
            if (device.Connect())
            {
                //首先去读取一下，windows的设备里面所有的ＰＲＯ设备中标签信息
                try
                {
                    // Errors from the tag read and from `GetContents` are swallowed, so one bad
                    // device does not stop the loop in `InitWindowsPortableDevics` or skip the
                    // `Disconnect` below.
                    device.ReadWindowPortableDeviceTagInfo();
                }
                catch (Exception)
                {
                }
                //如果是苹果的设备，获取设备中的内容
                if (device.IsAppleDevice)
                {
                    try
                    {
                        device.DeviceFolder = device.GetContents();
                    }
                    catch (Exception)
                    {

                    }
                }
                // Runs whenever `Connect` succeeded, after both reads, so the device is released
                // even when a read threw.
                device.Disconnect();
            }
        }

        /// <summary>
        /// 获取指定目录下面的遍历文件
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="deviceFilesList"> </param>
        private static void TraversalFolderContents(PortableDeviceFolder folder, List<PortableDeviceFile> deviceFilesList)
        {
            // Depth-first walk: files are appended in the order the folder lists them, subfolders
            // are expanded in place, and other object types are skipped.
            foreach (PortableDeviceObject deviceObjectFiles in folder.Files)
            {
                if (deviceObjectFiles is PortableDeviceFile)
                {
                    deviceFilesList.Add((PortableDeviceFile)deviceObjectFiles);
                }
                else if (deviceObjectFiles is PortableDeviceFolder)
                {
                    TraversalFolderContents((PortableDeviceFolder)deviceObjectFiles, deviceFilesList);
                }
            }
        }

        /// <summary>
        ///     遍历对应的文件夹，获取文件夹下面所有的文件
        /// </summary>
        /// <param name="portableDeviceObject">为文件夹对应的设备</param>
        /// <returns> </returns>
        private static List<PortableDeviceFile> GetDeviceFiles(PortableDeviceObject portableDeviceObject)
        {
            var deviceFileList = new List<PortableDeviceFile>();

            // A non-folder argument gives an empty list rather than null.
            if (portableDeviceObject is PortableDeviceFolder)
            {
                TraversalFolderContents((PortableDeviceFolder)portableDeviceObject, deviceFileList);
            }

            return deviceFileList;
        }

        /// <summary>
        /// 寻找指定序列号的设备
        /// </summary>
        /// <param name="currSerialNumber"></param>
        /// <returns></returns>
        private static bool GetProtableDeviceObject(string currSerialNumber)
        {
            bool exsit = false;
            if (string.IsNullOrEmpty(currSerialNumber))
            {
                return false;
            }
            if ((_deviceCollection != null) && (_deviceCollection.Count > 0))
            {
                foreach (PortableDevice device in DeviceCollection)
                {
                    // Both serial numbers are trimmed and lower-cased, so " ABC1 " matches "abc1";
                    // devices with an empty serial number never match.
                    if ((!string.IsNullOrEmpty(device.SerialNumber)) && (device.SerialNumber.Trim().ToLower() == currSerialNumber.Trim().ToLower()))
                    {
                        exsit = true;
                        _portableDevice = device;
                        break;
                    }
                }
            }
            return exsit;
        }


        public static bool CheckedIsExistDevice(string currSerialNumber)
        {
            return GetProtableDeviceObject(currSerialNumber);
        }
    }
}
