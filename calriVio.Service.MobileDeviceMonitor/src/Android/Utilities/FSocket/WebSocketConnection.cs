/*
 * Wraps one WebSocket4Net socket per device and turns the integer status codes the device sends
 * into ConnectStateAction callbacks. AddWebSocket opens the socket, and Websocket_Opened marks the
 * device Connected and sends a handshake code. The device's handshake is answered and reported,
 * and KeepAlive messages are answered after a pause. An unexpected close makes Websocket_Closed
 * reopen the socket up to four times before reporting a disconnect. A Disconnect message or a
 * DisConnected call ends the session without retries. The device's ConnectModel holds the state
 * these handlers share: IsAvailable, SocketStatus and ConnectType.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Net.NetworkInformation;
using SuperSocket.ClientEngine;
using WebSocket4Net;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket
{
    public class WebSocketConnection
    {
        /// <summary>
        /// Counts reconnect attempts since the last first-KeepAlive. Websocket_Closed stops
        /// retrying once it reaches 4.
        /// </summary>
        private int _tryConnectCount;
        public event Action<ConnectModel, Enum.WebSocket.AdWifiConnStatusCode, object> ConnectStateAction;
        private WebSocket4Net.WebSocket _webSocket;
        private ConnectModel _device;
        /// <summary>
        /// Set by the first KeepAlive on a connection and cleared on every close, so each new
        /// connection's first KeepAlive resets the retry counter.
        /// </summary>
        private bool _isSocketAlived;
        #region 属性参数监控
        /// <summary>
        /// websocket keepalive 的地址 用于监控链路通畅状态
        /// </summary>
        public string KeepConnectionAddress { get { return _device.SocketIPAddress; } }
        #endregion
        /// <summary>
        /// Must run before any other member, because every handler and KeepConnectionAddress
        /// dereference _device. The URL is the manager's WebSocket template filled with
        /// SocketIPAddress, and all four handlers are attached before Open.
        /// </summary>
        public void AddWebSocket(ConnectModel device)
        {
            _device = device;
            this._webSocket = new WebSocket4Net.WebSocket(string.Format(AndroidCore.Android.Utility.AdHttpRequestURLManager.getInstance().webSocketWSRequest, _device.SocketIPAddress));
            this._webSocket.Opened += Websocket_Opened;
            this._webSocket.Error += Websocket_Error;
            this._webSocket.Closed += Websocket_Closed;
            this._webSocket.MessageReceived += Websocket_MessageReceived;
            this._webSocket.Open();
        }

        // Event: Message received by websocket
        private void Websocket_MessageReceived(object sender, WebSocket4Net.MessageReceivedEventArgs e)
        {
            WebSocket4Net.WebSocket ws = sender as WebSocket4Net.WebSocket;
            int statuCode;
            // Text that is not a plain integer is ignored. Any integer is cast to the enum, and
            // values without a case fall to default and do nothing.
            if (!int.TryParse(e.Message, out statuCode))
            {
                return;
            }

            Enum.WebSocket.AdWifiConnStatusCode statu = (Enum.WebSocket.AdWifiConnStatusCode)System.Enum.ToObject(typeof(Enum.WebSocket.AdWifiConnStatusCode), statuCode);
            switch (statu)
            {
                case Enum.WebSocket.AdWifiConnStatusCode.WIFIHandshake:
                case Enum.WebSocket.AdWifiConnStatusCode.ADBHandshake:
                    Trace.TraceInformation("Android Connected:" + _device.DeviceName);
                    // 第一次建立连接，建立成功之后，连接类型使用的是第一次连接方式来决定

                    ws.Send(1.ToString());
                    
                    // After replying "1", the code is reported as 801 when the device sent 801 and
                    // as 800 for the other handshake.
                    Enum.WebSocket.AdWifiConnStatusCode conStatu = (Enum.WebSocket.AdWifiConnStatusCode)(statuCode == 801 ? 801 : 800);
                    ConnectStateAction?.Invoke(_device, conStatu, null);
                    break;
                case Enum.WebSocket.AdWifiConnStatusCode.KeepAlive:
                    // KeepAlive is ignored once the device is marked unavailable or the status is
                    // not the Connected value that Websocket_Opened sets.
                    if (!_device.IsAvailable
                        || _device.SocketStatus != Enum.WebSocket.WebSocketStatusType.Connected)
                        return;
                    // Only the first KeepAlive after a connect or reconnect resets
                    // _tryConnectCount, giving a later drop a fresh four attempts.
                    if (!_isSocketAlived)
                    {
                        Trace.TraceInformation("Android KeepAlive:" + _device.DeviceName);
                        _isSocketAlived = true;
                        _tryConnectCount = 0;
                        _device.SocketStatus = Enum.WebSocket.WebSocketStatusType.Connected;
                    }

                    // 接收到keepAlive之后进行心跳包返回
                    Thread.Sleep(2000);
                    // The two-second sleep blocks the thread that delivered the message, so each
                    // heartbeat reply "1" goes out two seconds after its KeepAlive.
                    ws.Send(1.ToString());

                    break;
                case Enum.WebSocket.AdWifiConnStatusCode.Disconnect:
                    // The status is set to Disconnection before the socket is closed, so
                    // Websocket_Closed neither reconnects nor reports the disconnect
                    // again.
                    _device.SocketStatus = Enum.WebSocket.WebSocketStatusType.Disconnection;
                    // WiFi disconnects carry 101 as the parameter; other connection types pass
                    // null.
                    object parameter = null;
                    if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
                    {
                        parameter = 101;
                    }


                    ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.Disconnect, parameter);
                    ws.Close();
                    break;
                // App and screen state changes are traced for every connection but reported only
                // for WiFi connections.
                case Enum.WebSocket.AdWifiConnStatusCode.AppFG:
                    Trace.TraceInformation("app in foreground:" + _device.DeviceName);
                    if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
                        ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.AppFG, null);
                    break;
                case Enum.WebSocket.AdWifiConnStatusCode.AppBG:
                    Trace.TraceInformation("app in background:" + _device.DeviceName);
                    if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
                        ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.AppBG, null);
                    break;
                case Enum.WebSocket.AdWifiConnStatusCode.ScreenLighten:
                    Trace.TraceInformation("Android ScreenLighten:" + _device.DeviceName);
                    if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
                        ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.ScreenLighten, null);
                    break;
                case Enum.WebSocket.AdWifiConnStatusCode.ScreenShut:
                    Trace.TraceInformation("Android ScreenShut:" + _device.DeviceName);
                    if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
                        ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.ScreenShut, null);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 对象已经关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Websocket_Closed(object sender, EventArgs e)
        {
            // DisConnected clears IsAvailable, so a close after it only detaches all four handlers
            // and disposes the socket, with no retry and no callback.
            if (!_device.IsAvailable)
            {
                if (this._webSocket != null)
                {
                    this._webSocket.Opened -= Websocket_Opened;
                    this._webSocket.Error -= Websocket_Error;
                    this._webSocket.Closed -= Websocket_Closed;
                    this._webSocket.MessageReceived -= Websocket_MessageReceived;
                    this._webSocket.Dispose();
                }
                return;
            }
            _isSocketAlived = false;
            // Only closes without a Disconnection status retry. A Disconnection set by a
            // Disconnect message skips to the check below and returns silently.
            if ((_device.IsAvailable)
                            && (_device.SocketStatus != Enum.WebSocket.WebSocketStatusType.Disconnection))
            {
                if (_isSocketAlived)
                    return;
                Trace.TraceWarning("device <" + _device.DeviceName + "> disconnection width error");

                // Counts 0 to 3 each allow one reopen after a one-second sleep, and only while the
                // socket's state is Closed. For example, four consecutive closes are retried, and
                // the fifth, with the count at 4, falls through to report the disconnect.
                if (_tryConnectCount < 4)
                {
                    _tryConnectCount++;
                    if (_webSocket.State == WebSocketState.Closed)
                    {
                        try
                        {
                            Thread.Sleep(1000);
                            _webSocket.Open();
                        }
                        catch (Exception ex)
                        {
                            Trace.TraceWarning("reconnect <" + _device.DeviceName + "> exception: " + ex.Message);
                        }
                    }
                    return;
                }
            }
            if (_device.SocketStatus == Enum.WebSocket.WebSocketStatusType.Disconnection)
                return;


            object parameter = null;
            if (_device.ConnectType == Enum.Connect.ConnectedType.WiFi)
            {
                parameter = 101;
            }


            // With retries used up, the disconnect is reported. The status then becomes
            // DisconnectionWidthError rather than Disconnection, so a later close on this object
            // reports again.
            ConnectStateAction?.Invoke(_device, Enum.WebSocket.AdWifiConnStatusCode.Disconnect, parameter);
            _device.SocketStatus = Enum.WebSocket.WebSocketStatusType.DisconnectionWidthError;
        }

        // Event: websocket Error
        private void Websocket_Error(object sender, ErrorEventArgs e)
        {
            Trace.TraceWarning("device <" + _device.DeviceName + ">'s websocket connect error: " + e.Exception.Message);
        }

        // Event: websocket Opened
        private void Websocket_Opened(object sender, EventArgs e)
        {
            _device.SocketStatus = Enum.WebSocket.WebSocketStatusType.Connected;
            // The handshake code is 801 when ConnectType's numeric value is 0, otherwise 800.
            int handshakeType = (int)_device.ConnectType == 0 ? 801
                : 800;
            _webSocket.Send(handshakeType.ToString());
        }

        // Method: try to connect(send any meesage to websocket)
        public void TryConnect()
        {
            // Sends the same "1" used for handshake and KeepAlive replies. This throws a
            // NullReferenceException if AddWebSocket has not yet created the socket.
            this._webSocket.Send(1.ToString());
        }

        // Method: return websocket connected state
        public bool IsConnected()
        {
            return _device.SocketStatus == Enum.WebSocket.WebSocketStatusType.Connected;
        }

        // Method: set WebSocketConnection as disconnect
        public void DisConnected()
        {
            // IsAvailable is cleared before sending 300, so later KeepAlives are ignored and the
            // eventual close takes the dispose-only branch of Websocket_Closed.
            _device.IsAvailable = false;
            this._webSocket.Send(300.ToString());
        }

        // Method: check the same lan canbe ping opposite
        public int IsSameNet(string ips)
        {
            bool result = false;
            // Expects "host:port". Any other shape, such as no port or the extra colons of IPv6,
            // returns 0 without pinging or tracing. Otherwise the host is pinged with a 3000 ms
            // timeout, and success returns 1.
            string[] ipAdressInfo = ips.Split(':');
            if (ipAdressInfo.Length == 2)
            {
                using (System.Net.NetworkInformation.Ping ping = new Ping())

                {
                    if (ping.Send(ipAdressInfo[0], 3000).Status == IPStatus.Success)
                    {
                        result = true;
                    }
                }
                Trace.TraceWarning(string.Format("check <{0}()> is same LAN result: {1}", ips, result));
            }
            if (result)
                return 1;
            return 0;
        }
    }

}
