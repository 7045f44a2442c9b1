/*
 * Keeps one WebSocket link to the phone app at a given address and turns the app's numeric text
 * messages into connection events. AddWebSocket opens the socket, and on open a USB or Wi-Fi
 * handshake code is sent according to ARDeviceInfo.ConnectType. The app replies with handshake,
 * keep-alive, disconnect or state codes. Each is confirmed or passed to ConnectStateAction
 * together with the shared ARDeviceInfo, whose ConnectType and ConnectComplete this class also
 * rewrites. A close the app did not announce triggers up to four reopen attempts before the
 * disconnect events are raised and the device is marked ERROR.
 */
using System;
using System.Diagnostics;
using System.Threading;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Interface;
using WebSocket4Net;

namespace calriVio.AndroidCore.Android.AndroidWebSocket
{
    public class AdWebSocketManager : calriVio.AndroidCore.Android.Interface.IWSOperate
    {
        private WebSocket4Net.WebSocket WebSocket { get; set; }



        private ARDeviceInfo ARDeviceInfo { get; set; }
        private string SocketIp { get; set; }


        /// <summary>
        /// Counts reopen attempts after unannounced closes; the first keep-alive of a link resets
        /// it, so a link that reached keep-alive gets four fresh attempts.
        /// </summary>
        private int TryConnectCount = 0;

        /// <summary>
        /// Set by the first keep-alive so that its log line and counter reset run once per link;
        /// every close clears it.
        /// </summary>
        private bool IsKeepAlive { get; set; }

        /// <summary>
        /// Set when the app sends Disconnect, so the close that follows is not retried.
        /// </summary>
        private bool IsDisconnect { get; set; }


        /// <summary>
        /// Receives the device, the message code, the link type to report and an optional extra
        /// status value, and is invoked from the socket event handlers.
        /// </summary>
        public Action<ARDeviceInfo, AdWifiConnStatusCode, DeviceConnectEnum, object> ConnectStateAction { get; set; }
        
        public void AddWebSocket(string socketIp, ARDeviceInfo aRDeviceInfo)
        {
            SocketIp = string.Copy(socketIp);
            WebSocket4Net.WebSocket webSocket = new WebSocket4Net.WebSocket("ws://" + socketIp);
            webSocket.Opened += Websocket_Opened;
            webSocket.Error += Websocket_Error;
            webSocket.Closed += Websocket_Closed;
            webSocket.MessageReceived += Websocket_MessageReceived;
            // Each call replaces the stored socket, so after a reopen from Websocket_Closed,
            // TryConnect and DisConnected send on the new one.
            this.WebSocket = webSocket;
            this.ARDeviceInfo = aRDeviceInfo;
            webSocket.Open();
        }

        private void Websocket_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            WebSocket4Net.WebSocket webSocket = sender as WebSocket4Net.WebSocket;
            int confrimValue = 0;
            if (!Int32.TryParse(e.Message, out confrimValue))
                return;

            // Any integer converts, even one with no named member; those fall to default and are
            // ignored.
            AdWifiConnStatusCode wifiMessageType = (AdWifiConnStatusCode)System.Enum.ToObject(typeof(AdWifiConnStatusCode), confrimValue);

            switch (wifiMessageType)
            {
                case AdWifiConnStatusCode.WIFIHandshake:
                case AdWifiConnStatusCode.ADBHandshake:
                    Trace.TraceInformation("Android Connected:" + ARDeviceInfo.DeviceName);
                    // Both handshakes are confirmed. The link type reported follows the handshake
                    // received: Wi-Fi for the Wi-Fi handshake and USB for the ADB one.
                    webSocket.Send(((int)AdWifiConnStatusCode.Confirmation).ToString());
                    AdWifiConnStatusCode message = confrimValue == (int)AdWifiConnStatusCode.WIFIHandshake ? AdWifiConnStatusCode.WIFIHandshake : AdWifiConnStatusCode.ADBHandshake;
                    ConnectStateAction?.Invoke(ARDeviceInfo, message, message == AdWifiConnStatusCode.WIFIHandshake ?
                        DeviceConnectEnum.WiFi : DeviceConnectEnum.USB, null);
                    break;
                case AdWifiConnStatusCode.KeepAlive:
                    {
                        // Keep-alives get no reply while the device is marked ERROR and not
                        // connected, which is the state Websocket_Closed leaves behind.
                        if (ARDeviceInfo.ConnectComplete == false && ARDeviceInfo.ConnectType == DeviceConnectEnum.ERROR)
                        {
                            return;
                        }

                        if(IsKeepAlive == false)
                        {
                            Trace.TraceInformation("Android KeepAlive:" + ARDeviceInfo.DeviceName);
                            IsKeepAlive = true;
                            TryConnectCount = 0;
                            IsDisconnect = false;
                        }

                        // The confirmation is sent two seconds late, which blocks this handler for
                        // that time and paces the keep-alive exchange.
                        Thread.Sleep(2000);
                        webSocket.Send(((int)AdWifiConnStatusCode.Confirmation).ToString());
                        break;
                    }
                case AdWifiConnStatusCode.Disconnect:
                    {
                        IsDisconnect = true;

                        Trace.TraceInformation("Android Disconnect:" + ARDeviceInfo.DeviceName);

                        // A Wi-Fi link first reports a Wi-Fi disconnect that carries the USB
                        // disconnect status code, and a USB disconnect is always reported after
                        // it.
                        if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                        {
                            ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.Disconnect, ARDeviceInfo.ConnectType,
                                (int)UsbAndroidStatusCode.USBConnectDisconnectCode);
                        }

                        ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.Disconnect, DeviceConnectEnum.USB,
                               null);

                        // The device is switched to USB, and IsDisconnect stops Websocket_Closed
                        // from reopening. That handler still raises the USB disconnect again and
                        // finally sets ERROR.
                        ARDeviceInfo.ConnectType = DeviceConnectEnum.USB;
                        ARDeviceInfo.ConnectComplete = false;
                        webSocket.Close();
                        break;
                    }
                // Foreground, background and screen state codes are forwarded only on Wi-Fi links;
                // on USB they are only logged.
                case AdWifiConnStatusCode.AppFG:
                    Trace.TraceInformation("Android AppFG:" + ARDeviceInfo.DeviceName);

                    if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                    {
                        ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.AppFG, ARDeviceInfo.ConnectType, null);
                    }
                    break;
                case AdWifiConnStatusCode.AppBG:
                    Trace.TraceInformation("Android AppBG:" + ARDeviceInfo.DeviceName);

                    if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                    {
                        ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.AppBG, ARDeviceInfo.ConnectType, null);
                    }
                    break;
                case AdWifiConnStatusCode.ScreenLighten:
                    Trace.TraceInformation("Android ScreenLighten:" + ARDeviceInfo.DeviceName);

                    if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                    {
                        ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.ScreenLighten, ARDeviceInfo.ConnectType, null);
                    }
                    break;
                case AdWifiConnStatusCode.ScreenShut:
                    Trace.TraceInformation("Android ScreenShut:" + ARDeviceInfo.DeviceName);

                    if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
                    {
                        ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.ScreenShut, ARDeviceInfo.ConnectType, null);
                    }
                    break;
                default:
                    break;
            }
        }

        private void Websocket_Closed(object sender, EventArgs e)
        {
            IsKeepAlive = false;
            //判断关闭状态
            if (!IsDisconnect)
            {
                //客户端断开，进行重连
                if (IsKeepAlive)//之前可以连接并发起 KeepAlive
                {
                    return;
                }
                else//发起镜像后，第一次断连
                {
                    // An unannounced close reopens the same address up to four times, pausing two
                    // seconds after each attempt, and only a keep-alive on a new link resets the
                    // count.
                    if (TryConnectCount < 4)
                    {
                        TryConnectCount++;
                        AddWebSocket(SocketIp, ARDeviceInfo);
                        Thread.Sleep(2000);
                        return;
                    }
                }
            }
            //客户端主动断开,以及重试4次不成功
            if (ARDeviceInfo.ConnectType == DeviceConnectEnum.WiFi)
            {
                ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.Disconnect, ARDeviceInfo.ConnectType,
                 (int)UsbAndroidStatusCode.USBConnectDisconnectCode);
            }

            ConnectStateAction?.Invoke(ARDeviceInfo, AdWifiConnStatusCode.Disconnect, DeviceConnectEnum.USB,
              null);

            // Marking ERROR makes IsConnected return false and makes later keep-alives go
            // unanswered while ConnectComplete stays false.
            ARDeviceInfo.ConnectType = DeviceConnectEnum.ERROR;
            ARDeviceInfo.ConnectComplete = false;
            Trace.TraceInformation("Android Close:" + ARDeviceInfo.DeviceName);
        }

        private void Websocket_Error(object sender, SuperSocket.ClientEngine.ErrorEventArgs e)
        {
            //连接失败
        }

        /// <summary>
        /// The handshake depends on ConnectType when the socket opens: USB sends the ADB handshake,
        /// and any other type, ERROR included, sends the Wi-Fi one.
        /// </summary>
        private void Websocket_Opened(object sender, EventArgs e)
        {
            //连接成功
            WebSocket.Send(((int)(ARDeviceInfo.ConnectType == DeviceConnectEnum.USB ? AdWifiConnStatusCode.ADBHandshake : AdWifiConnStatusCode.WIFIHandshake)).ToString());
        }



        /// <summary>
        /// Sends the text 1 over the current socket; the queue manager calls this for messages of
        /// type ERROR.
        /// </summary>
        public void TryConnect(int waitTime = 5000)
        {
            WebSocket.Send(1.ToString());
        }

        /// <summary>
        /// Returns true for any ConnectType other than ERROR, including USB after an app-announced
        /// disconnect.
        /// </summary>
        public bool IsConnected()
        {
            return ARDeviceInfo.ConnectType != DeviceConnectEnum.ERROR;
        }
        /// <summary>
        /// Only sends the Close code; any state change happens later in the message and close
        /// handlers.
        /// </summary>
        public void DisConnected()
        {
            WebSocket.Send(((int)AdWifiConnStatusCode.Close).ToString());
        }

        public string GetWebSocketIPAddressPort()
        {
            return ARDeviceInfo.IPAddressPort;
        }

        /// <summary>
        /// Takes `host:port` and pings the host with a 1200 ms timeout. It returns the success code
        /// on a reply and the check-linkage code otherwise, and input without exactly one colon
        /// also gives check-linkage.
        /// </summary>
        int IWSOperate.IsSameNet(string ips)
        {
            bool result = false;
            string[] ipArray = ips.Split(':');
            if (ipArray.Length == 2)
            {
                using (System.Net.NetworkInformation.Ping myPing = new System.Net.NetworkInformation.Ping())
                if (myPing.Send(ipArray[0], 1200).Status == System.Net.NetworkInformation.IPStatus.Success)
                {
                    result = true;
                    System.Diagnostics.Trace.TraceInformation($"Ad 127.0.0.1 To {ipArray[0]} is Link Success");
                }
                else
                {
                    System.Diagnostics.Trace.TraceError($"Ad 127.0.0.1 To {ipArray[0]} is Link Failed");

                }
            }

            return result ? (int)EnumWifiConnect.ARC_Success : (int)EnumWifiConnect.ARC_CheckLinkage;

        }
    }
}
