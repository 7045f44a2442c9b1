/*
 * Keeps one static PortableDeviceCollection of Windows portable devices and works on it in clear,
 * refresh, connect, read, disconnect order. CheckMTPPortableDevice rescans and checks whether the
 * first device whose id contains the given vpid has content. InitWindowsPortableDevics rescans and
 * reads tag information from each device, plus the folder tree for Apple devices.
 * CheckedIsExistDevice does not rescan: it searches whatever the last scan left and stores the
 * match in _portableDevice.
 */
using System;
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Protable
{
    /// <summary>
    /// portable 设备管理
    /// </summary>
    public static class PortableDeviceManager
    {
        private static PortableDeviceCollection _deviceCollection = new PortableDeviceCollection();

        /// <summary>
        /// 获取设备集合
        /// </summary>
        public static PortableDeviceCollection DeviceCollection
        {
            get { return _deviceCollection; }
            set { _deviceCollection = value; }
        }

        /// <summary>
        /// 安卓后判断是否是portable模式
        /// </summary>
        /// <param name="vpid"></param>
        /// <returns></returns>
        public static int CheckMTPPortableDevice(string vpid)
        {
            // Returns -1 for a missing vpid and 0 when the first device whose id contains it
            // connects and reports content. It returns 1 otherwise, including no match, a failed
            // connect or no content.
            if (string.IsNullOrEmpty(vpid))
            {
                return -1;
            }
            vpid = vpid.ToLower();
            if (DeviceCollection.Count > 0)
            {
                // Emptied before Refresh so no entry from an earlier scan remains.
                DeviceCollection.Clear();
            }
            _deviceCollection.Refresh();
            int result = 1;
            if (_deviceCollection != null && _deviceCollection.Count > 0)
            {
                for (int i = 0; i < DeviceCollection.Count; i++)
                {
                    PortableDevice portableDevice = DeviceCollection[i];
                    string deviceId = (!string.IsNullOrEmpty(portableDevice.DeviceId) ? portableDevice.DeviceId.ToLower() : "unknown");
                    // A device with no id is compared as "unknown"; matching is a case-insensitive
                    // substring test, so a short vpid can match several ids and only the first is
                    // checked.
                    if (deviceId.Contains(vpid))
                    {
                        bool connected = portableDevice.Connect();
                        if (!connected)
                        {
                            break;
                        }
                        if (portableDevice.CheckExistContent())
                        {
                            result = 0;
                        }
                        portableDevice.Disconnect();
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 初始化windows的 portable设备
        /// </summary>
        public static void InitWindowsPortableDevics()
        {
            if (DeviceCollection.Count > 0)
            {
                DeviceCollection.Clear();
            }
            _deviceCollection.Refresh();
            int count = _deviceCollection.Count;
            for (int i = 0; i < DeviceCollection.Count; i++)
            {
                GetProDeviceContent(DeviceCollection[i]);
            }
        }

        /// <summary>
        /// 遍历过程
        /// </summary>
        /// <param name="device"></param>
        private static void GetProDeviceContent(PortableDevice device)
        {
            // Devices that fail to connect are skipped; errors while reading tags or contents are
            // swallowed so that Disconnect always runs after a successful connect.
            if (device.Connect())
            {
                try
                {
                    device.ReadWindowPortableDeviceTagInfo();
                }
                catch (Exception)
                {
                }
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
                device.Disconnect();
            }
        }

        /// <summary>
        /// Walks the folder tree depth first and appends every file, at any depth, to
        /// deviceFilesList; folders themselves are not added.
        /// </summary>
        private static void TraversalFolderContents(PortableDeviceFolder folder, List<PortableDeviceFile> deviceFilesList)
        {
            foreach (PortableDeviceObject file in folder.Files)
            {
                if (file is PortableDeviceFile)
                {
                    deviceFilesList.Add((PortableDeviceFile)file);
                }
                else if (file is PortableDeviceFolder)
                {
                    TraversalFolderContents((PortableDeviceFolder)file, deviceFilesList);
                }
            }
        }

        private static List<PortableDeviceFile> GetDeviceFiles(PortableDeviceObject portableDeviceObject)
        {
            List<PortableDeviceFile> list = new List<PortableDeviceFile>();
            // An object that is not a folder gives an empty list.
            if (portableDeviceObject is PortableDeviceFolder)
            {
                TraversalFolderContents((PortableDeviceFolder)portableDeviceObject, list);
            }
            return list;
        }

        /// <summary>
        /// 设置PortableDevice对象
        /// </summary>
        /// <param name="currSerialNumber"></param>
        /// <returns></returns>
        private static bool GetProtableDeviceObject(string currSerialNumber)
        {
            bool result = false;
            if (string.IsNullOrEmpty(currSerialNumber))
            {
                return false;
            }
            if (_deviceCollection != null && _deviceCollection.Count > 0)
            {
                foreach (PortableDevice item in DeviceCollection)
                {
                    // Serial numbers are compared trimmed and ignoring case; devices without a
                    // serial are skipped.
                    if (!string.IsNullOrEmpty(item.SerialNumber) && item.SerialNumber.Trim().ToLower() == currSerialNumber.Trim().ToLower())
                    {
                        result = true;
                        // Stores the first match; when nothing matches, _portableDevice keeps
                        // whatever an earlier search stored.
                        _portableDevice = item;
                        break;
                    }
                }
            }
            return result;
        }

        public static bool CheckedIsExistDevice(string currSerialNumber)
        {
            return GetProtableDeviceObject(currSerialNumber);
        }
        /// <summary>
        /// Within this class it is written only by a successful search in GetProtableDeviceObject.
        /// </summary>
        public static PortableDevice _portableDevice = null;
    }
}
