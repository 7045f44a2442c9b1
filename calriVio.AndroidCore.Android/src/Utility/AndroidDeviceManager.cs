/*
 * Keeps one process-wide list of linked phones and answers lookups on it by serial number, service
 * id or "address:port" text. Every comparison is done in lower case, and the first match wins. The
 * add methods append only when no entry with the same key exists, and the remove methods drop the
 * first matching entry. Connection questions find the device by address and pass them to its
 * soketManager when that object implements IWSOperate; otherwise they answer false or -2.
 * DisConnected closes the socket before dropping the entry, using the service-id rule for WiFi
 * devices and the serial rule for all others.
 */
using calriVio.AndroidCore.Android.Interface;
using calriVio.AndroidCore.Android.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using System.Net.NetworkInformation;

namespace calriVio.AndroidCore.Android.Utility
{
    public class AndroidDeviceManager
    {
        /// <summary>
        /// Created lazily by getInstance; every caller of getInstance shares its ConnectedDevices
        /// list.
        /// </summary>
        private static AndroidDeviceManager _instance;

        public static AndroidDeviceManager getInstance()
        {
            if (_instance == null)
            {
                _instance = new AndroidDeviceManager();
            }
            return _instance;
        }

        /// <summary>
        /// Public and replaceable, so every method checks it for null; AddDevice and
        /// AddDeviceByServiceId rebuild an empty list when it is null.
        /// </summary>
        public List<ARDeviceInfo> ConnectedDevices = new List<ARDeviceInfo>();

        /// <summary>
        /// Ignores null input; an empty list takes the device without any lookup, so even a device
        /// with a null serial is accepted as the first entry.
        /// </summary>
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
            if (ConnectedDevices.Count == 0)
            {
                ConnectedDevices.Add(aRDeviceInfo);
                return;
            }
            ARDeviceInfo aRDeviceInfo2 = null;
            try
            {
                // If any entry, or the new device, has a null SerialNumber, ToLower throws; the
                // catch turns that into "not found", so the device is appended without a duplicate
                // check.
                aRDeviceInfo2 = ConnectedDevices.Find((ARDeviceInfo a) => a.SerialNumber.ToLower() == aRDeviceInfo.SerialNumber.ToLower());
            }
            catch
            {
                aRDeviceInfo2 = null;
            }
            if (aRDeviceInfo2 == null)
            {
                ConnectedDevices.Add(aRDeviceInfo);
            }
        }

        /// <summary>
        /// Works like AddDevice but is keyed on ServiceId; entries with a null ServiceId never
        /// count as a match.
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
            ARDeviceInfo aRDeviceInfo2 = null;
            try
            {
                // A null ServiceId on the new device throws inside the lambda as soon as an entry
                // with a non-null ServiceId is compared; the catch then treats the device as new
                // and adds it.
                aRDeviceInfo2 = ConnectedDevices.Find((ARDeviceInfo a) =>
                {
                    if ((a.ServiceId != null) && a.ServiceId.ToLower() == aRDeviceInfo.ServiceId.ToLower())
                    {
                        return true;
                    }
                    return false;
                });
            }
            catch
            {
                aRDeviceInfo2 = null;
            }
            if (aRDeviceInfo2 == null)
            {
                ConnectedDevices.Add(aRDeviceInfo);
            }
        }

        /// <summary>
        /// Removes only the first entry whose serial equals the given one, ignoring case; a null or
        /// empty serial removes nothing, and entries with a null serial compare as "" and never
        /// match.
        /// </summary>
        public void RemoveDevice(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null || ConnectedDevices == null || ConnectedDevices.Count == 0)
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
                int index = -1;
                string serial = aRDeviceInfo.SerialNumber.ToLower();
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entrySerial = ((ConnectedDevices[i].SerialNumber != null) ? ConnectedDevices[i].SerialNumber.ToLower() : "");
                    if (entrySerial == serial)
                    {
                        index = i;
                        break;
                    }
                }
                if (index > -1 && index < ConnectedDevices.Count)
                {
                    ConnectedDevices.RemoveAt(index);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
        }

        public void RemoveDeviceByServiceId(ARDeviceInfo aRDeviceInfo)
        {
            if (aRDeviceInfo == null || ConnectedDevices == null || ConnectedDevices.Count == 0)
            {
                return;
            }
            try
            {
                if (string.IsNullOrEmpty(aRDeviceInfo.ServiceId))
                {
                    return;
                }
                int index = -1;
                string serviceId = aRDeviceInfo.ServiceId.ToLower();
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entrySerial = ((ConnectedDevices[i].SerialNumber != null) ? ConnectedDevices[i].SerialNumber.ToLower() : "");
                    string entryServiceId = ((ConnectedDevices[i].ServiceId != null) ? ConnectedDevices[i].ServiceId.ToLower() : "");
                    // Both keys of the entry must equal the given ServiceId. An entry with serial
                    // "abc" and service id "ABC" is removed for service id "abc", while one with
                    // serial "xyz" and service id "abc" stays.
                    if (entrySerial == serviceId && entryServiceId == serviceId)
                    {
                        index = i;
                        break;
                    }
                }
                if (index > -1 && index < ConnectedDevices.Count)
                {
                    ConnectedDevices.RemoveAt(index);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Accepts either key: returns the first entry whose serial or service id equals the
        /// argument, ignoring case, or null when nothing matches or the list is empty.
        /// </summary>
        public ARDeviceInfo FindDevice(string serialNumber)
        {
            if (ConnectedDevices == null || ConnectedDevices.Count == 0 || string.IsNullOrEmpty(serialNumber))
            {
                return null;
            }
            Trace.TraceInformation("FindDevice:" + serialNumber);
            ARDeviceInfo result = null;
            try
            {
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entrySerial = ((ConnectedDevices[i].SerialNumber != null) ? ConnectedDevices[i].SerialNumber.ToLower() : "");
                    string entryServiceId = ((ConnectedDevices[i].ServiceId != null) ? ConnectedDevices[i].ServiceId.ToLower() : "");
                    if (entrySerial == serialNumber.ToLower() || entryServiceId == serialNumber.ToLower())
                    {
                        result = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Matches on service id only; entries without one compare as "" and are never returned.
        /// </summary>
        public ARDeviceInfo FindDeviceByServiceId(string serviceId)
        {
            if (ConnectedDevices == null || ConnectedDevices.Count == 0 || string.IsNullOrEmpty(serviceId))
            {
                return null;
            }
            ARDeviceInfo result = null;
            try
            {
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entryServiceId = ((ConnectedDevices[i].ServiceId != null) ? ConnectedDevices[i].ServiceId.ToLower() : "");
                    if (entryServiceId == serviceId.ToLower())
                    {
                        result = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Compares the stored and the given address whole, ignoring case, so "host:8080" does not
        /// match "host:8081". An entry with a null or empty address is passed over.
        /// </summary>
        public ARDeviceInfo FindDeviceByDeviceIPAddressPort(string iPAddressPort)
        {
            if (ConnectedDevices == null || ConnectedDevices.Count == 0 || string.IsNullOrEmpty(iPAddressPort))
            {
                return null;
            }
            ARDeviceInfo result = null;
            try
            {
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entryAddress = ((ConnectedDevices[i].IPAddressPort != null) ? ConnectedDevices[i].IPAddressPort.ToLower() : "");
                    if (entryAddress.Length == 0)
                    {
                        continue;
                    }
                    string address = iPAddressPort.ToLower();
                    if (entryAddress == address)
                    {
                        result = ConnectedDevices[i];
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Remove device exception:" + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// True only when a device is found and its socket object reports connected; a device whose
        /// socket is not IWSOperate counts as not connected.
        /// </summary>
        public bool IsConnectedDevice(string iPAddressPort)
        {
            bool result = false;
            ARDeviceInfo aRDeviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (aRDeviceInfo != null && aRDeviceInfo.soketManager is IWSOperate iWSOperate)
            {
                result = iWSOperate.IsConnected();
            }
            return result;
        }

        /// <summary>
        /// -2 means no device was found or its socket is not IWSOperate; any other value comes from
        /// IsSameNet. The stored address is passed, not the argument, which may differ from it in
        /// the last character.
        /// </summary>
        public int CheckDeviceStatus(string iPAddressPort)
        {
            int result = -2;
            ARDeviceInfo aRDeviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (aRDeviceInfo != null && aRDeviceInfo.soketManager is IWSOperate iWSOperate)
            {
                result = iWSOperate.IsSameNet(aRDeviceInfo.IPAddressPort);
            }
            return result;
        }

        /// <summary>
        /// Returns true when the socket was already connected or is connected once
        /// TryConnect(waitTime) returns; false when no IWSOperate device matches or the attempt
        /// fails.
        /// </summary>
        public bool TryConnect(string iPAddressPort, int waitTime)
        {
            bool result = false;
            ARDeviceInfo aRDeviceInfo = FindDeviceByDeviceIPAddressPort(iPAddressPort);
            if (aRDeviceInfo != null && aRDeviceInfo.soketManager is IWSOperate iWSOperate)
            {
                if (!iWSOperate.IsConnected())
                {
                    iWSOperate.TryConnect(waitTime);
                    if (iWSOperate.IsConnected())
                    {
                        result = true;
                    }
                }
                else if (iWSOperate.IsConnected())
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// Removes the entry whose serial and service id both equal deviceId, by the same rule as
        /// RemoveDeviceByServiceId, and leaves the socket untouched; a null list throws inside the
        /// try and is only logged.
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
                string id = deviceId.ToLower();
                for (int i = 0; i < ConnectedDevices.Count; i++)
                {
                    string entryServiceId = ((ConnectedDevices[i].ServiceId != null) ? ConnectedDevices[i].ServiceId.ToLower() : "");
                    string entrySerial = ((ConnectedDevices[i].SerialNumber != null) ? ConnectedDevices[i].SerialNumber.ToLower() : "");
                    if (entrySerial == id && entryServiceId == id)
                    {
                        index = i;
                        break;
                    }
                }
                if (index > -1 && index < ConnectedDevices.Count)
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
        /// Does nothing unless the socket is IWSOperate, so a device without one stays in the list.
        /// The socket is closed first, then the entry is removed by the rule that fits its
        /// connection type.
        /// </summary>
        public void DisConnected(ARDeviceInfo deviceInfo)
        {
            if (deviceInfo == null)
            {
                return;
            }
            if (deviceInfo.soketManager is IWSOperate iWSOperate)
            {
                iWSOperate.DisConnected();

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
                // DisConnected removes entries from ConnectedDevices, so walking the live list by
                // index would skip the item after each removal; iterating a copy visits every
                // device.
                List<ARDeviceInfo> list = new List<ARDeviceInfo>(ConnectedDevices);
                for (int i = 0; i < list.Count; i++)
                {
                    DisConnected(list[i]);
                }
            }
        }

        /// <summary>
        /// Returns 0 when the list has been set to null.
        /// </summary>
        public int GetDeviceCount()
        {
            if (ConnectedDevices == null)
            {
                return 0;
            }
            return ConnectedDevices.Count;
        }

        /// <summary>
        /// type 1 reads the port from the socket's WebSocket address and needs an IWSOperate
        /// socket; type 2 reads it from the stored IPAddressPort; any other type yields -1. For
        /// "host:8080" the split gives two parts and returns 8080. Text without exactly one ':'
        /// returns -1, and a non-numeric port or a null deviceInfo throws and is caught, also
        /// giving -1.
        /// </summary>
        public int GetConnectPort(ARDeviceInfo deviceInfo, int type)
        {
            int result = -1;
            try
            {
                IWSOperate iWSOperate = deviceInfo.soketManager as IWSOperate;
                string address = "";
                if (iWSOperate != null && type == 1)
                {
                    address = iWSOperate.GetWebSocketIPAddressPort();
                }
                else if (type == 2)
                {
                    address = deviceInfo.IPAddressPort;
                }
                if (!string.IsNullOrEmpty(address))
                {
                    string[] parts = address.Split(':');
                    if (parts.Length == 2)
                    {
                        result = Convert.ToInt32(parts[1]);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError($"GetWebSocketPort Convert failed : {ex.Message}");
            }
            return result;
        }

    }
}
