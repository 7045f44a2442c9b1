/*
 * The Android device monitor that the device manager starts: it runs the USB connection monitor
 * (DeviceConnection) and hands its notices on as device events. A phone whose app answered is
 * kept in AndroidDeviceManager, and callers get it as an AndroidDeviceInfo by serial number. It
 * lives beside DeviceConnection because the connection layer itself reports its failures with
 * calriVio.DeviceInfrastructure's reasons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using calriVio.DeviceInfrastructure.Android.Models;
using calriVio.DeviceInfrastructure.Enums;
using calriVio.DeviceInfrastructure.Events;
using Core.AndroidConnect;
using Project.AndroidData.Connect;

namespace calriVio.DeviceInfrastructure.Android
{
    public class AndroidDevice
    {
        public event EventHandler Connecting;
        public event EventHandler<ErrorEventArgs> ConnectionFailed;
        public event EventHandler<DeviceEventArgs> Disconnect;
        public event EventHandler<DeviceEventArgs> ConnectionSuccessed;

        private readonly List<AndroidDeviceInfo> _devices = new List<AndroidDeviceInfo>();
        private DeviceConnectFailedEnum? _monitorError;

        /// <summary>
        /// Starts the USB monitor, which also connects the phones already plugged in. False, with
        /// errorCode -1, when the monitor reported that it could not run (its reason goes out
        /// through ConnectionFailed).
        /// </summary>
        public bool StartMonitorDevice(IntPtr winHandle, out int errorCode)
        {
            DeviceConnection connection = DeviceConnection.Instance;
            connection.MonitorErrorEvent += OnMonitorError;
            connection.DeviceConnectingMessageEvent += (type, device) => Connecting?.Invoke(device, EventArgs.Empty);
            connection.DeviceConnectFailedEvent += OnConnectFailed;
            connection.USBDeviceConnectedEvent += OnConnected;
            connection.DeviceDisconnectedEvent += OnDisconnected;
            connection.StartMonitor();
            errorCode = _monitorError == null ? 0 : -1;
            return _monitorError == null;
        }

        public AndroidDeviceInfo GetDeviceInfo(string deviceId)
        {
            lock (_devices)
            {
                return _devices.FirstOrDefault(d => string.Equals(d.SerialNumber, deviceId, StringComparison.OrdinalIgnoreCase));
            }
        }

        public List<AndroidDeviceInfo> GetDeviceInfos()
        {
            lock (_devices)
            {
                return _devices.ToList();
            }
        }

        public string GetIPAddress(string deviceId)
        {
            return GetDeviceInfo(deviceId)?.IpAddressPort;
        }

        /// <summary>
        /// Closes the phone's socket and forgets it; its disconnect notice follows from the socket.
        /// </summary>
        public void DisconnectDevice(AndroidDeviceInfo deviceInfo)
        {
            AndroidDeviceManager.getInstance().DisConnected(deviceInfo.ARDeviceInfo);
            lock (_devices)
            {
                _devices.Remove(deviceInfo);
            }
        }

        private bool OnMonitorError(DeviceConnectFailedEnum reason)
        {
            _monitorError = reason;
            ConnectionFailed?.Invoke(this, new ErrorEventArgs() { DeviceConnectFailedEnum = reason });
            return false;
        }

        /// <summary>
        /// The reason goes out as it is. No retry is asked for: the user follows the shell's guide
        /// and plugs the phone in again.
        /// </summary>
        private bool OnConnectFailed(AdbDevice device, DeviceConnectFailedEnum reason)
        {
            ConnectionFailed?.Invoke(this, new ErrorEventArgs() { DeviceConnectFailedEnum = reason, AdbDevice = device });
            return false;
        }

        private void OnConnected(ARDeviceInfo deviceInfo)
        {
            AndroidDeviceManager.getInstance().AddDevice(deviceInfo);
            lock (_devices)
            {
                _devices.RemoveAll(d => string.Equals(d.SerialNumber, deviceInfo.SerialNumber, StringComparison.OrdinalIgnoreCase));
                _devices.Add(new AndroidDeviceInfo(deviceInfo));
            }
            ConnectionSuccessed?.Invoke(this, new DeviceEventArgs() { DeviceID = deviceInfo.SerialNumber, DeviceName = deviceInfo.DeviceName });
        }

        private void OnDisconnected(ARDeviceInfo deviceInfo)
        {
            AndroidDeviceManager.getInstance().RemoveDevice(deviceInfo);
            lock (_devices)
            {
                _devices.RemoveAll(d => string.Equals(d.SerialNumber, deviceInfo.SerialNumber, StringComparison.OrdinalIgnoreCase));
            }
            Disconnect?.Invoke(this, new DeviceEventArgs() { DeviceID = deviceInfo.SerialNumber });
        }
    }
}
