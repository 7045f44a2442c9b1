/*
 * Serves as the base for Android device monitors. Subclasses supply start, stop, connection
 * handling and LAN checks, while the shared code attaches a WebSocketConnection to each device and
 * turns its status callbacks into connection events. ListenWebSocket wires
 * ReceivedMessageFromDevice to the device's socket manager. Handshake codes lead to
 * CreateARDeviceInfo, which fetches device details over HTTP and raises OnDeviceConnected only
 * when an Android version comes back. Disconnect codes go to OnDeviceDisconnected, and app and
 * screen state codes become MessageModel events, all handled on a separate task off the socket's
 * thread.
 */
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Monitor
{
    public abstract class MonitorBase : LogRecord
    {
        public MonitorType _monitorType;
        internal abstract void StartMonitor();

        internal abstract void StopMonitor();

        /// <summary>
        /// 处理连接设备的事件
        /// </summary>
        /// <returns>The is hand connection event.</returns>
        /// <param name="connectModel">Device.</param>
        internal abstract bool HandlingConnectingEvent(ConnectModel connectModel);
        internal abstract bool IsSameLAN(string ipAddress);
        public MonitorBase(MonitorType monitorType) : base()
        {
            _monitorType = monitorType;
        }
        #region Websocket
        /// <summary>
        /// The manager and its subscription are created only once per device, so repeat calls add
        /// no duplicate handlers. AddWebSocket still runs on every call, building and opening a new
        /// socket on that same manager.
        /// </summary>
        internal void ListenWebSocket(ConnectModel device)
        {
            if (device.soketManager == null)
            {
                device.soketManager = new WebSocketConnection();
                device.soketManager.ConnectStateAction += ReceivedMessageFromDevice;
            }
            device.soketManager.AddWebSocket(device);
        }

        #endregion

        #region Deal with socket

        /// <summary>
        /// 处理设备消息
        /// </summary>
        /// <param name="device"></param>
        /// <param name="msgType"></param>
        /// <param name="parameter"></param>
        private void ReceivedMessageFromDevice(ConnectModel device, Enum.WebSocket.AdWifiConnStatusCode msgType, object parameter)
        {
            // 添加线程，防止卡在websocket处
            Task.Factory.StartNew(() =>
            {
                // Only the listed codes have an effect; any other code raised by the socket
                // manager is ignored.
                switch (msgType)
                {
                    case Enum.WebSocket.AdWifiConnStatusCode.Disconnect:
                        DeviceConnection.OnDeviceDisconnected(device);
                        break;
                    case Enum.WebSocket.AdWifiConnStatusCode.WIFIHandshake:
                    case Enum.WebSocket.AdWifiConnStatusCode.ADBHandshake:
                        CreateARDeviceInfo(device);
                        break;
                    case Enum.WebSocket.AdWifiConnStatusCode.AppBG:
                    case Enum.WebSocket.AdWifiConnStatusCode.AppFG:
                    case Enum.WebSocket.AdWifiConnStatusCode.ScreenLighten:
                    case Enum.WebSocket.AdWifiConnStatusCode.ScreenShut:

                        // App and screen state changes are forwarded as a message tagged with the
                        // device's serial number, name and the received parameter.
                        DeviceConnection.OnDeviceMessageEvent(new MessageModel()
                        {
                            DeviceNumber = device.SerialNumber,
                            DeviceName = device.DeviceName,
                            MessageType = msgType,
                            ConnectType = Enum.Connect.ConnectedType.USB,
                            Parameter = parameter
                        });

                        break;
                    default:
                        break;
                }
            });

        }
        #endregion

        #region Plugin
        public void CreateARDeviceInfo(ConnectModel deviceInfo)
        {
            AndroidCore.Android.Model.DeviceBaseInfo infoModel = null;

            List<AndroidCore.Android.Model.StorageModel> storage = null;
            try
            {
                var httpRequest = new Internet.NetworkToolkit.HttpReqNetClientExtend();

                // The URL is the manager's device-info template filled with IPAddressPort, fetched
                // by GET with a timeout argument of 10000.
                string device_info_url = string.Format(AndroidCore.Android.Utility.AdHttpRequestURLManager.getInstance().requestDeviceInfoURL,
                    deviceInfo.IPAddressPort);

                var resultStr = httpRequest.RequestHttpData(device_info_url, 10000, "GET");
                var result = Newtonsoft.Json.JsonConvert
                   .DeserializeObject<AndroidCore.Android.Model.AdHttpRequestDeviceInfoTrack>(resultStr);
                // A null result, which Newtonsoft returns for an empty body, logs the raw response
                // and returns without touching deviceInfo, so no connected event is raised.
                if (result != null)
                {

                    infoModel = new AndroidCore.Android.Model.DeviceBaseInfo();
                    infoModel.androidVersion = result.androidVersion;
                    infoModel.appStore = result.appStore;
                    infoModel.deviceBrand = result.deviceBrand;
                    infoModel.deviceModel = result.deviceModel;
                    infoModel.deviceName = result.deviceName;
                    infoModel.screenSize = result.screenSize;
                    // deviceName is first taken from the response and then overwritten with the
                    // name the device record already had. The device record itself takes the
                    // reported name a few lines below.
                    infoModel.deviceName = deviceInfo.DeviceName;
                    infoModel.phoneNumber = deviceInfo.SerialNumber;
                    storage = result.storageDataList;
                    deviceInfo.DeviceName = result.deviceName;
                    deviceInfo.subPlatform = result.subPlatform;
                }
                else
                {
                    WriteError(string.Format("Get device info failed:{0}", resultStr));
                    return;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged. Execution continues, so the checks below decide
                // the outcome.
                WriteWarning(string.Format("Get device info exception:{0}", ex.StackTrace));
            }
           
            // Both values are assigned even when empty. After an exception during the request or
            // parsing, they become null, replacing any earlier values.
            deviceInfo.DeviceBaseData = infoModel;
            deviceInfo.DeviceStorage = storage;
            // Only a model with a non-empty androidVersion counts as connected. Otherwise the
            // error is logged and OnDeviceConnected is not called.
            if (infoModel == null || string.IsNullOrEmpty(infoModel.androidVersion))
            {
                WriteError(string.Format("Get device info androidVersion is null."));
                return;
            }
            DeviceConnection.OnDeviceConnected(deviceInfo);
        }

        #endregion
    }
}
