using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.MonitorDevice;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using System;
using System.Net.NetworkInformation;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.QRCode
{
    /// <summary>
    /// WiFi connection by QR code. The pairing is the one of calriVio.AndroidCore.Android
    /// (ARMonitorHttpWifiDevice): the QR code and its token come from the relay, the phone that
    /// scans it is polled for there and connected over WebSocket. Its events are handed on to
    /// DeviceConnection as WiFi ConnectModels.
    /// </summary>
    class WiFiMonitor : MonitorBase
    {
        private ARMonitorHttpWifiDevice _wifiDevice;

        /// <summary>
        /// The QR code image for the phone to scan; null when none could be had, or once it has
        /// expired.
        /// </summary>
        public byte[] QRCode { get; private set; }

        public WiFiMonitor() : base(MonitorType.QRCode)
        {
        }

        internal override void StartMonitor()
        {
            if (_wifiDevice == null)
            {
                _wifiDevice = ARMonitorHttpWifiDevice.getInstance();
                _wifiDevice.ARConnectedWifiEvent += OnWifiConnected;
                _wifiDevice.ARDisconnectWifiEvent += OnWifiDisconnected;
                _wifiDevice.ARConnectErrorWifiEvent += OnWifiConnectError;
                _wifiDevice.ARWifiQRInvalidEvent += OnWifiQRInvalid;
            }
            QRCode = _wifiDevice.RequestQuickMarkData();
        }

        internal override void StopMonitor()
        {
            _wifiDevice?.ClearQrCoder();
            QRCode = null;
        }

        /// <summary>
        /// A phone that reaches this computer over WiFi is taken when it is on the same network.
        /// </summary>
        internal override bool HandlingConnectingEvent(ConnectModel connectModel)
        {
            return connectModel != null && connectModel.ConnectType == ConnectedType.WiFi && IsSameLAN(connectModel.IPAddressPort);
        }

        /// <summary>
        /// Same network when the phone answers a ping; ipAddress may carry ":port".
        /// </summary>
        internal override bool IsSameLAN(string ipAddress)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(ipAddress.Split(':')[0], 3000).Status == IPStatus.Success;
                }
            }
            catch (Exception ex)
            {
                WriteWarning(string.Format("ping <{0}> failed: {1}", ipAddress, ex.Message));
                return false;
            }
        }

        private void OnWifiConnected(ARDeviceInfo deviceInfo)
        {
            DeviceConnection.OnDeviceConnected(CreateConnectModel(deviceInfo));
        }

        private void OnWifiDisconnected(ARDeviceInfo deviceInfo)
        {
            if (deviceInfo != null)
            {
                DeviceConnection.OnDeviceDisconnected(CreateConnectModel(deviceInfo));
            }
        }

        /// <summary>
        /// 101 is a phone on another network; any other code is a connection that did not come
        /// about.
        /// </summary>
        private void OnWifiConnectError(ARDeviceInfo deviceInfo, int statusCode)
        {
            DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
            {
                ErrorType = statusCode == 101 ? ConnectErrorType.WiFi_NotSameLAN : ConnectErrorType.ConnectTimeOut,
                Device = deviceInfo == null ? null : CreateConnectModel(deviceInfo)
            });
        }

        private void OnWifiQRInvalid(bool isInvalid)
        {
            QRCode = null;
            DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel() { ErrorType = ConnectErrorType.ScanCodeExpired });
        }

        private static ConnectModel CreateConnectModel(ARDeviceInfo deviceInfo)
        {
            return new ConnectModel(ConnectedType.WiFi)
            {
                ConnectBy = ConnectedByType.WiFi,
                Status = Enum.DeviceStatus.Online,
                SerialNumber = deviceInfo.SerialNumber,
                ServiceId = deviceInfo.ServiceId,
                DeviceName = deviceInfo.DeviceName,
                IPAddressPort = deviceInfo.IPAddressPort,
                SocketIPAddress = deviceInfo.SocketIp,
                subPlatform = deviceInfo.subPlatform,
                DeviceBaseData = deviceInfo.DeviceBaseData,
                DeviceStorage = deviceInfo.DeviceStorage
            };
        }
    }
}
