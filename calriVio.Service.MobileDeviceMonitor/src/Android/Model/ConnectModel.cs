using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.WebSocket;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket;
using System;
using System.Collections.Generic;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model
{
    /// <summary>
    /// One Android phone as the monitors see it: how it is linked (USB or WiFi) and how it was
    /// found, its adb state, its USB ids, the forwarded addresses of the phone app's HTTP and
    /// WebSocket servers, and the details the phone app reports once connected.
    /// </summary>
    public class ConnectModel
    {
        public ConnectModel(ConnectedType connectType)
        {
            ConnectType = connectType;
        }

        /// <summary>
        /// Identifies this model in the logs; every model gets its own.
        /// </summary>
        public string GUID { get; } = Guid.NewGuid().ToString();

        public ConnectedType ConnectType { get; set; }

        public ConnectedByType ConnectBy { get; set; }

        /// <summary>
        /// adb state of the phone; Online once adb lists it as "device".
        /// </summary>
        public DeviceStatus Status { get; set; }

        public string SerialNumber { get; set; }

        /// <summary>
        /// Id that the phone app reports on /adbconnect.
        /// </summary>
        public string ServiceId { get; set; }

        public string DeviceName { get; set; }

        /// <summary>
        /// USB vendor and product ids, e.g. "VID_18D1" and "PID_4EE7"; VPid is set from both when
        /// the phone connects.
        /// </summary>
        public string Vid { get; set; }

        public string Pid { get; set; }

        public string VPid { get; set; }

        /// <summary>
        /// host:port of the phone app's HTTP server (a forwarded local port over USB).
        /// </summary>
        public string IPAddressPort { get; set; }

        /// <summary>
        /// host:port of the phone app's WebSocket server.
        /// </summary>
        public string SocketIPAddress { get; set; }

        public WebSocketConnection soketManager { get; set; }

        public WebSocketStatusType SocketStatus { get; set; }

        /// <summary>
        /// Cleared when the phone is removed or disconnected on purpose, so that a closing socket
        /// does not try to reconnect.
        /// </summary>
        public bool IsAvailable { get; set; } = true;

        public string subPlatform { get; set; }

        public AndroidCore.Android.Model.DeviceBaseInfo DeviceBaseData { get; set; }

        public List<AndroidCore.Android.Model.StorageModel> DeviceStorage { get; set; }
    }
}
