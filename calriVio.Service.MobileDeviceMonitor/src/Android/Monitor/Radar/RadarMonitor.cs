using calriVio.AndroidCore.Android;
using calriVio.AndroidCore.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor.Radar
{
    /// <summary>
    /// Finds phones on the local network (the radar of calriVio.AndroidCore.Android,
    /// FindDeviceManager) and reports each one found. Connecting one asks the phone to trust this
    /// computer; when it allows, the phone app's WebSocket is opened as for a USB phone.
    /// </summary>
    class RadarMonitor : MonitorBase
    {
        private FindDeviceManager _findDevice;

        public RadarMonitor() : base(MonitorType.WiFi)
        {
        }

        internal override void StartMonitor()
        {
            if (_findDevice == null)
            {
                _findDevice = FindDeviceManager.Instence();
                _findDevice.EventAllowConnectDevice += OnAllowConnectDevice;
            }
            _findDevice.Start(data => DeviceConnection.OnFindDeviceByRadar(CreateConnectModel(data)));
        }

        internal override void StopMonitor()
        {
            _findDevice?.Stop();
        }

        internal override bool HandlingConnectingEvent(ConnectModel connectModel)
        {
            if (_findDevice == null || connectModel == null)
            {
                return false;
            }
            _findDevice.ConnectDevice(new ConnectData()
            {
                deviceId = connectModel.SerialNumber,
                serviceId = connectModel.ServiceId,
                deviceName = connectModel.DeviceName,
                ip = connectModel.IPAddressPort,
                socketIp = connectModel.SocketIPAddress
            });
            return true;
        }

        /// <summary>
        /// The radar only finds phones of this network.
        /// </summary>
        internal override bool IsSameLAN(string ipAddress)
        {
            return true;
        }

        /// <summary>
        /// The phone's answer to the trust request: "allow" or "refuse".
        /// </summary>
        private void OnAllowConnectDevice(ConnectData data, string result)
        {
            if (data == null || string.IsNullOrEmpty(result))
            {
                return;
            }
            ConnectModel model = CreateConnectModel(data);
            if (result.Contains("allow"))
            {
                DeviceConnection.OnDeviceConnectingMessage(ConnectMessageType.Radar_Allow, model);
                ListenWebSocket(model);
            }
            else if (result.Contains("refuse"))
            {
                DeviceConnection.OnDeviceConnectFailed(new ConnectErrorModel()
                {
                    ErrorType = ConnectErrorType.Radar_ConnectRefused,
                    Device = model
                });
            }
        }

        private static ConnectModel CreateConnectModel(ConnectData data)
        {
            return new ConnectModel(ConnectedType.WiFi)
            {
                ConnectBy = ConnectedByType.Radar,
                Status = Enum.DeviceStatus.Online,
                SerialNumber = data.deviceId,
                ServiceId = data.serviceId,
                DeviceName = data.deviceName,
                IPAddressPort = data.ip,
                SocketIPAddress = data.socketIp
            };
        }
    }
}
