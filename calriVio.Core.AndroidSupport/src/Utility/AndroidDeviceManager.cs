/*
 * Keeps the single list of connected Android devices and the lookups and socket calls made against
 * it. USB entries are added and removed by serial number, WiFi entries by `ServiceId`, and each
 * lookup compares case-insensitively in a linear scan that returns the first match. Once a device
 * is found by "ip:port", connection checks and retries are delegated to its `soketManager` when
 * that object implements `IWSOperate`. The disconnect methods close that socket and remove the
 * entry with the removal rule that matches the device's connection type.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using calriVio.Core.AndroidSupport.Model;
using calriVio.Core.AndroidSupport.Interface;

namespace calriVio.Core.AndroidSupport.Utility
{
    public class AndroidDeviceManager
    {
        /// <summary>
        /// Created lazily by `getInstance`; every caller shares the one `ConnectedDevices` list.
        /// </summary>
        private static AndroidDeviceManager _instance;

        // 存储已经连接成功的设备
        public List<ARDeviceInfo> ConnectedDevices = new List<ARDeviceInfo>();

        public static AndroidDeviceManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new AndroidDeviceManager();
            }
            return _instance;
        }

        public void AddDevice(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null)
            {
                return;
            }
            Trace.TraceInformation("AddDevice:" + aRDeviceInfo.SerialNumber);
            if (ConnectedDevices == null)
            {
                ConnectedDevices = new List<ARDeviceInfo>();
            }
            // An empty list takes the device without any comparison, so its serial number is never
            // read here.
            if (ConnectedDevices.Count == 0)
            {
                ConnectedDevices.Add(aRDeviceInfo);
                return;
            }
            ARDeviceInfo foundDevice = null;
            try
            {
                // Duplicates are judged by lower-cased serial number. A comparison that throws,
                // for example on a null serial number, is caught and the device is treated as new
                // and added.
                foundDevice =
                    ConnectedDevices.Find(
                        c => c.SerialNumber.ToLower() == aRDeviceInfo.SerialNumber.ToLower());
            }
            catch
            {
                foundDevice = null;
            }
            if (foundDevice == null)
            {
                ConnectedDevices.Add(aRDeviceInfo);
            }
        }


        /// <summary>
        /// Same add-if-absent rule as `AddDevice`, but keyed by `ServiceId` for WiFi connections.
        /// </summary>
        public void AddDeviceByServiceId(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null)
            {
                return;
            }
            if (ConnectedDevices == null)
            {
                ConnectedDevices = new List<ARDeviceInfo>();
            }
            if (ConnectedDevices.Count == 0)
            {
                ConnectedDevices.Add(aRDeviceInfo);
                return;
            }
            ARDeviceInfo foundDevice = null;
            try
            {
                foundDevice =
                    ConnectedDevices.Find(
                        c =>
                        {
                            // Entries with a null `ServiceId` never match. If the incoming
                            // `ServiceId` is null, the `ToLower` call throws once a stored entry
                            // has one, and the catch below then adds the device.
                            return c.ServiceId != null && (c.ServiceId.ToLower() == aRDeviceInfo.ServiceId.ToLower());                          
                        });
            }
            catch
            {
                foundDevice = null;
            }
            if (foundDevice == null)
            {
                ConnectedDevices.Add(aRDeviceInfo);
            }
        }

        /// <summary>
        /// Removes only the first entry whose serial number equals the given one, ignoring case. A
        /// null or empty incoming serial number removes nothing.
        /// </summary>
        public void RemoveDevice(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null)
            {
                return;
            }
            if (ConnectedDevices == null)
            {
                return;
            }
            if (ConnectedDevices.Count == 0)
            {
                return;
            }
            Trace.TraceInformation("RemoveDevice:" + aRDeviceInfo.SerialNumber);
            try
            {
                if (string.IsNullOrEmpty(aRDeviceInfo.SerialNumber))
                {
                    return;
                }
                var index = -1;
                for (var i = 0; i < ConnectedDevices.Count; i++)
                {
                    // A stored null serial number is compared as "", which cannot equal the
                    // non-empty value checked above.
                    if ((ConnectedDevices[i].SerialNumber != null ? ConnectedDevices[i].SerialNumber.ToLower() : "") ==
                            aRDeviceInfo.SerialNumber.ToLower())
                    {
                        index = i;
                        break;
                    }
                }
                if ((index > -1) && (index < ConnectedDevices.Count))
                {
                    ConnectedDevices.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
        }

        /// <summary>
        /// Removes the first entry whose serial number and `ServiceId` both equal the incoming
        /// `ServiceId`, ignoring case. With "abc" as the incoming `ServiceId`, an entry needs
        /// serial "abc" and `ServiceId` "abc" to be removed.
        /// </summary>
        public void RemoveDeviceByServiceId(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null)
            {
                return;
            }
            if (ConnectedDevices == null)
            {
                return;
            }
            if (ConnectedDevices.Count == 0)
            {
                return;
            }
            try
            {
                if (string.IsNullOrEmpty(aRDeviceInfo.ServiceId))
                {
                    return;
                }
                var index = -1;
                for (var i = 0; i < ConnectedDevices.Count; i++)
                {
                    string locServiceId = ConnectedDevices[i].ServiceId != null
                        ? ConnectedDevices[i].ServiceId.ToLower()
                        : "";
                    string forServiceId = aRDeviceInfo.ServiceId != null ? aRDeviceInfo.ServiceId.ToLower() : "";
                    if (((ConnectedDevices[i].SerialNumber != null ? ConnectedDevices[i].SerialNumber.ToLower() : "") ==
                         forServiceId) && (locServiceId == forServiceId))
                    {
                        index = i;
                        break;
                    }
                }
                if ((index > -1) && (index < ConnectedDevices.Count))
                {
                    ConnectedDevices.RemoveAt(index);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches on either serial number or `ServiceId`, so one id string finds both USB and WiFi
        /// entries; the first entry in list order wins.
        /// </summary>
        public ARDeviceInfo FindDevice(string serialNumber)
        {
            if ((ConnectedDevices == null) || (ConnectedDevices.Count == 0))
            {
                return null;
            }
            if (string.IsNullOrEmpty(serialNumber))
            {
                return null;
            }
            Trace.TraceInformation("FindDevice:" + serialNumber);
            ARDeviceInfo foundDevice = null;
            try
            {
                for (var i = 0; i < ConnectedDevices.Count; i++)
                {
                    string locSerialNumber = ConnectedDevices[i].SerialNumber != null
                        ? ConnectedDevices[i].SerialNumber.ToLower()
                        : "";
                    string locServiceId = ConnectedDevices[i].ServiceId != null
                        ? ConnectedDevices[i].ServiceId.ToLower()
                        : "";

                    if ((locSerialNumber == serialNumber.ToLower()) || (locServiceId == serialNumber.ToLower()))
                    {
                        foundDevice = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return foundDevice;
        }

        /// <summary>
        /// Null or empty input returns null, and stored null `ServiceId` values compare as "", so
        /// they never match.
        /// </summary>
        public ARDeviceInfo FindDeviceByServiceId(string serviceId)
        {
            if ((ConnectedDevices == null) || (ConnectedDevices.Count == 0))
            {
                return null;
            }
            if (string.IsNullOrEmpty(serviceId))
            {
                return null;
            }
            ARDeviceInfo foundDevice = null;
            try
            {
                for (var i = 0; i < ConnectedDevices.Count; i++)
                {
                    if ((ConnectedDevices[i].ServiceId != null ? ConnectedDevices[i].ServiceId.ToLower() : "") ==
                        serviceId.ToLower())
                    {
                        foundDevice = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return foundDevice;
        }

        /// <summary>
        /// The address is compared as a whole, lower-cased "ip:port" string; the same ip with a
        /// different port does not match.
        /// </summary>
        public ARDeviceInfo FindDeviceByDeviceIPAddressPort(string iPAddressPort)
        {
            if ((ConnectedDevices == null) || (ConnectedDevices.Count == 0))
            {
                return null;
            }
            if (string.IsNullOrEmpty(iPAddressPort))
            {
                return null;
            }

            ARDeviceInfo foundDevice = null;
            try
            {
                for (var i = 0; i < ConnectedDevices.Count; i++)
                {
                    string ip = ConnectedDevices[i].IPAddressPort != null
                        ? ConnectedDevices[i].IPAddressPort.ToLower()
                        : "";
                    // Entries without an address are skipped.
                    if (ip.Length == 0)
                    {
                        continue;
                    }
                    string reIP = (iPAddressPort).ToLower();
                    if (ip == reIP)
                    {
                        foundDevice = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return foundDevice;
        }

        /// <summary>
        /// False when no device has this address or its socket manager does not implement
        /// `IWSOperate`; otherwise the socket's own connected state.
        /// </summary>
        public bool IsConnectedDevice(string iPAddressPort)
        {
            bool blRet = false;
            ARDeviceInfo deviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (deviceInfo != null)
            {
                IWSOperate wsOperate = deviceInfo.soketManager as IWSOperate;
                if (wsOperate != null)
                {
                    blRet = wsOperate.IsConnected();
                }
            }
            return blRet;
        }

        /// <summary>
        ///     检查设备状态  2 可以操作，0不是一个网段，1 为其他网段，-1 其他位置已经连接，-2 获取不到设备的soket连接，说明整个程序异常，需要重启
        /// </summary>
        /// <param name="iPAddressPort"> </param>
        /// <returns> </returns>
        public int CheckDeviceStatus(string iPAddressPort)
        {
            // -2 is kept when no device or no `IWSOperate` is found. Otherwise the value is
            // whatever `IsSameNet` returns for the stored address, not the argument.
            var blRet = -2;
            ARDeviceInfo deviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (deviceInfo != null)
            {
                IWSOperate wsOperate = deviceInfo.soketManager as IWSOperate;
                if (wsOperate != null)
                {
                    blRet = wsOperate.IsSameNet(deviceInfo.IPAddressPort);
                }
            }
            return blRet;
        }

        /// <summary>
        ///     尝试连接
        /// </summary>
        /// <returns> </returns>
        public bool TryConnect(string iPAddressPort, int waitTime)
        {
            bool blRet = false;
            ARDeviceInfo deviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (deviceInfo != null)
            {
                IWSOperate wsOperate = deviceInfo.soketManager as IWSOperate;
                // A connected socket returns true without a retry. An unconnected one gets a
                // single `TryConnect(waitTime)` and then a re-check, so true means the socket
                // reports connected afterwards.
                if (wsOperate != null && (!wsOperate.IsConnected()))
                {
                    wsOperate.TryConnect(waitTime);
                    if (wsOperate.IsConnected())
                    {
                        blRet = true;
                    }
                }
                else if (wsOperate != null && wsOperate.IsConnected())
                {
                    blRet = true;
                }
            }
            return blRet;
        }

        /// <summary>
        ///     断开连接
        /// </summary>
        public void DisConnected(string deviceId)
        {
            try
            {
                if (string.IsNullOrEmpty(deviceId))
                {
                    return;
                }
                int index = -1;
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string locServiceId = ConnectedDevices[i].ServiceId != null
                        ? ConnectedDevices[i].ServiceId.ToLower()
                        : "";
                    string forServiceId = deviceId.ToLower();
                    // Only the list entry is removed, and only when its serial number and
                    // `ServiceId` both equal `deviceId`; the socket is not closed here.
                    if (((ConnectedDevices[i].SerialNumber != null ? ConnectedDevices[i].SerialNumber.ToLower() : "") ==
                         forServiceId) && (locServiceId == forServiceId))
                    {
                        index = i;
                        break;
                    }
                }
                if ((index > -1) && (index < ConnectedDevices.Count))
                {
                    ConnectedDevices.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
        }

        /// <summary>
        ///     断开连接
        /// </summary>
        /// <returns> </returns>
        public void DisConnected(ARDeviceInfo deviceInfo)
        {
            if (deviceInfo == null)
            {
                return;
            }

            var wsOperate = deviceInfo.soketManager as IWSOperate;
            if (wsOperate != null)
            {
                wsOperate.DisConnected();
                // WiFi devices are removed by `ServiceId` and all others by serial number. Without
                // an `IWSOperate`, neither the socket call nor the removal happens, and the entry
                // stays in the list.
                if (deviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                {
                    RemoveDeviceByServiceId(deviceInfo);
                }
                else
                {
                    RemoveDevice(deviceInfo);
                }
            }
        }

        public void DisAllConnected()
        {
            if (ConnectedDevices != null && ConnectedDevices.Count > 0)
            {
                // Iterates a copy because each `DisConnected` call removes entries from
                // `ConnectedDevices`; walking the live list by index would skip devices.
                var tmpDevices = new List<ARDeviceInfo>(ConnectedDevices);
                for (int i = 0; i < tmpDevices.Count; i++)
                {
                    DisConnected(tmpDevices[i]);
                }
            }
        }

        public int GetDeviceCount()
        {
            if (ConnectedDevices == null)
            {
                return 0;
            }
            return ConnectedDevices.Count;
        }

        public int GetConnectPort(ARDeviceInfo deviceInfo, int type)
        {
            var port = -1;
            try
            {
                var ipAdressPort = deviceInfo.soketManager as IWSOperate;
                string portStr = "";
                // Type 1 reads the address from the WebSocket, and type 2 reads the device's
                // stored `IPAddressPort`; any other type leaves the string empty and returns -1.
                if (ipAdressPort != null && type == 1)
                {
                    portStr = ipAdressPort.GetWebSocketIPAddressPort();
                }
                else if (type == 2)
                {
                    portStr = deviceInfo.IPAddressPort;
                }

                if (!string.IsNullOrEmpty(portStr))
                {
                    // Needs exactly one ':'. "host:31111" gives 31111, "host" gives -1, and a
                    // non-numeric port throws inside `Convert.ToInt32`, which the catch turns into
                    // -1.
                    var address = portStr.Split(':');
                    if (address.Length == 2)
                    {
                        port = Convert.ToInt32(address[1]);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("GetWebSocketPort Convert failed : {0}", ex.Message));
            }
            return port;
        }
    }
}
