/*
 * Drives WiFi pairing from the desktop. It fetches a pairing QR code and token from the relay,
 * polls the relay with that token on a background task until a phone reports in, and then opens a
 * WebSocket to the phone through AdWebSocketManager. Connection state changes come from the socket
 * manager and go onto the shared AdHttpConnectMsgQManager queue. They return through its
 * WifiConnectMsgEvevnt into WifiConnectQMsgEvevntMethod, which updates AndroidDeviceManager and
 * raises this class's events. The QR bytes are cached under _qrLock and dropped whenever a poll
 * ends or is cancelled, so the next RequestQuickMarkData call fetches a fresh code and token.
 */
using calriVio.AndroidCore.Android.AndroidWebSocket;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using Newtonsoft.Json;
using calriVio.Internet.NetworkToolkit;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;

namespace calriVio.AndroidCore.Android.MonitorDevice
{
    /// <summary>
    /// Normally reached through getInstance, but the constructor is public, and every instance adds
    /// its own subscription to the shared message manager.
    /// </summary>
    public class ARMonitorHttpWifiDevice
    {
        private bool _isMonitorResult;
        private int _connectCount;
        private AdHttpConnectMsgQManager _msgQManager;

        /// <summary>
        /// Cached QR image bytes, guarded by _qrLock; null means there is no valid code, and
        /// RequestQuickMarkData then fetches one.
        /// </summary>
        private byte[] _qR_Coder;
        private static ARMonitorHttpWifiDevice _instance;

        private List<AndroidHttpWifiResponseTrack> _connectionCaches = new List<AndroidHttpWifiResponseTrack>();
        /// <summary>
        /// Cancellation sources of poll tasks started by MonitorData; each new poll cancels and
        /// clears all earlier ones, and a finished task removes its own.
        /// </summary>
        private List<CancellationTokenSource> _cancelList = new List<CancellationTokenSource>();
        /// <summary>
        /// Held for a poll loop's whole run, so only one task polls at a time and a newer task
        /// waits until the earlier loop exits.
        /// </summary>
        private object _connectLock = new object();
        private object _qrLock = new object();

        /// <summary>
        /// Most of these events are raised from background tasks (the poll task or
        /// WifiConnectQMsgEvevntMethod's task), so Windows Forms handlers must marshal to the UI
        /// thread before touching controls; ARWifiQRInvalidEvent can also run on the thread that
        /// calls MonitorData when it cancels an earlier poll.
        /// </summary>
        public event ARConnectedWifiHandler ARConnectedWifiEvent;                // 已经连接
        public event ARConnectingWifiHandler ARConnectingWifiEvent;              // 正在连接
        public event ARDisconnectWifiHandler ARDisconnectWifiEvent;              //已断开连接
        public event ARConnectErrorWifiHandler ARConnectErrorWifiEvent;          //连接出错
        public event ARWifiQRInvalidHandler ARWifiQRInvalidEvent;                // 二维码失效
        public event ARAppStatusHandler ARAppStatusEvent;                       // App状态改变（userPresent和weake）

        /// <summary>
        /// 标识监听是否已经结果，成功或者失败
        /// </summary>
        private bool IsMonitorResult
        {
            get { return _isMonitorResult; }
            set { _isMonitorResult = value; }
        }

        /// <summary>
        /// Creates the shared instance on the first call and returns the same one afterwards.
        /// </summary>
        public static ARMonitorHttpWifiDevice getInstance()
        {
            if (_instance == null)
            {
                _instance = new ARMonitorHttpWifiDevice();
            }
            return _instance;
        }
        public ARMonitorHttpWifiDevice()
        {
            _msgQManager = AdHttpConnectMsgQManager.getInstence();
            // Queued status messages come back through this subscription into
            // WifiConnectQMsgEvevntMethod.
            _msgQManager.WifiConnectMsgEvevnt += WifiConnectQMsgEvevntMethod;
        }

        /// <summary>
        /// 获取二维码
        /// </summary>
        /// <returns></returns>
        public byte[] RequestQuickMarkData()
        {
            // Holding _qrLock through the fetch makes concurrent callers wait and then reuse the
            // code the first caller got. Monitor locks are reentrant, so the ClearQrCoder call
            // made on this same thread while an earlier poll is cancelled does not block, and it
            // runs before the new bytes are stored.
            lock (_qrLock)
            {
                var count = 0;
                while (_qR_Coder == null)
                {
                    // 当二维码为null 重新再请求一次
                    SwitchQR();
                    count++;
                    // Up to five attempts: count reaches 5 on the fifth SwitchQR and breaks, and
                    // if all of them fail null is returned.
                    if (count > 4)
                    {
                        break;
                    }
                    else if (_qR_Coder != null)
                    {
                        break;
                    }
                }
            }

            return _qR_Coder;
        }
        /// <summary>
        /// 切换二维码
        /// </summary>
        private void SwitchQR()
        {
            // A successful fetch has already started a new poll for the returned token. A reply
            // without qr_code sets the cache to null, so the caller's loop tries again and starts
            // yet another poll.
            var qR = RequestQuickMark();
            if (qR != null)
            {
                _qR_Coder = qR.QR_Coder;
            }
        }


        /// <summary>
        /// Http 方式请求二维码
        /// </summary>
        /// <returns></returns>
        private AdWifiQuickMarkTrack RequestQuickMark()
        {
            AdWifiQuickMarkTrack trackInfo = null;
            // requestWIFIURL is a format string; here its placeholder gets the qrcode path with
            // its query, while MonitorData fills the same placeholder with the token.
            var url = string.Format(AdHttpRequestURLManager.getInstance().requestWIFIURL, "qrcode?platform=win&new_uri=https://app-link.example/app/");
            HttpReqNetClient client = new HttpReqNetClient(url, "GET");
            // 5000 ms timeout for the QR request; the poll requests set none.
            client.TimeOutSet(5000);
            client.ContentType("application/json");
            client.AddHead("access-control-allow-origin", "*");
            client.AddHead("Cache-Control", "no-cache, private");
            var res = client.GetHttpResponse();
            if (res != null)
            {
                // HttpStatusCode.OK.ToString() is "OK", so ResponseCode must hold the status name,
                // not the number 200.
                if (res.ResponseCode == HttpStatusCode.OK.ToString())
                {
                    trackInfo = JsonConvert.DeserializeObject<AdWifiQuickMarkTrack>(res.ResponseBody);
                    if (trackInfo != null)
                    {
                        // Polling starts before the caller stores the QR bytes; the first poll
                        // request goes out only after a 2-second sleep.
                        MonitorData(trackInfo.Token);
                    }
                }
            }

            // Null when there is no response or the status is not OK.
            return trackInfo;
        }

        /// <summary>
        /// Hands the device to AndroidDeviceManager for disconnection; a null device is ignored.
        /// </summary>
        public void DisConnection(ARDeviceInfo deviceInfo)
        {
            if (deviceInfo != null)
            {
                AndroidDeviceManager.getInstance().DisConnected(deviceInfo);
            }
        }

        /// <summary>
        /// Treats the phone as on the same network when a single ping to it succeeds; a timeout or
        /// unreachable reply gives false, and Ping.Send throws for an address it cannot use.
        /// </summary>
        private bool IsSameLAN(string ip)
        {
            var isLan = false;
            PingReply reply;
            using (Ping pingSender = new Ping())
            {
                reply = pingSender.Send(ip);
            }

            if (reply.Status == IPStatus.Success)
                isLan = true;
            else
                isLan = false;
            return isLan;
        }

        /// <summary>
        /// Http 后台监听是否有可用数据
        /// </summary>
        /// <param name="qTrack"></param>
        private void MonitorData(string qTrack)
        {
            // Cancelling runs each source's registered callback on this thread, which clears the
            // QR cache and raises ARWifiQRInvalidEvent before the new poll is set up.
            lock (_cancelList)
            if (_cancelList.Count > 0)//之前有任务在执行，先取消
            {
                for (int i = 0; i < _cancelList.Count; i++)
                {
                    if (_cancelList[i].Token.CanBeCanceled)
                    {
                        _cancelList[i].Cancel();
                    }
                }
                _cancelList.Clear();
            }
            _connectCount++;
            // The token is given to the Task constructor, so a cancel before Start keeps the task
            // from running; the callback registered below does the cleanup on cancel.
            var tSource = new CancellationTokenSource();
            var token = tSource.Token;
            Task tasks = new Task(() =>
            {

                Console.WriteLine("_connectCount:" + _connectCount);
                lock (_connectLock)
                {

                    int pollInterval = 2000;  // 2秒发送一次
                    // limit starts at 60000 / 2000 = 30, and the post-decrement test checks 30
                    // down to 0. The body therefore runs 31 times, about 62 seconds of sleeps,
                    // before the code is treated as expired.
                    var limit = 60000 / pollInterval;  //一共发送30次，一分钟（60秒）请求一次数据
                    AndroidHttpWifiResponseTrack trackInfo = null;
                    //60秒超时出二维码失效
                    do
                    {
                        // Sleeping first means the first poll goes out 2 seconds after the task
                        // starts.
                        if (token.WaitHandle.WaitOne(pollInterval))//每2秒请求一次，持续时间为一分钟
                        {
                            break;
                        }

                        // The token from the QR reply fills the requestWIFIURL placeholder, so
                        // each poll asks the relay about this one pairing.
                        var url = String.Format(AdHttpRequestURLManager.getInstance().requestWIFIURL, qTrack);
                        HttpReqNetClient client = new HttpReqNetClient(url, "GET");
                        client.ContentType("application/json");
                        client.AddHead("access-control-allow-origin", "*");
                        client.AddHead("Cache-Control", "no-cache, private");
                        Console.WriteLine("wait wifi connect");
                        if (client != null)
                        {
                            var res = client.GetHttpResponse();
                            if (res != null)
                            {
                                if (res.ResponseCode == HttpStatusCode.OK.ToString())
                                {
                                    try
                                    {
                                        // A deserialize failure lands in the catch, which
                                        // continues. In a do-while, continue still goes through
                                        // the limit test, so it uses up one attempt.
                                        trackInfo = JsonConvert.DeserializeObject<AndroidHttpWifiResponseTrack>(res.ResponseBody);
                                        if (trackInfo != null)
                                        {
                                            // Acts only when the relay has reported token, ip and
                                            // socketIp; otherwise the loop keeps polling.
                                            if (trackInfo.token != null && trackInfo.ip != null && trackInfo.socketIp != null)
                                            {
                                                // A device already known by serviceId, over USB or
                                                // WiFi, is left alone, and polling goes on until the
                                                // code expires.
                                                var deviceTrack = AndroidDeviceManager.getInstance().FindDeviceByServiceId(trackInfo.serviceId);
                                                //有任何已连接装备  wifi 状态： 首次连接 、 已切换网络
                                                if (deviceTrack != null && deviceTrack.ConnectType == DeviceConnectEnum.USB)
                                                {
                                                    ;
                                                }
                                                //上一轮或首次连接无线装备已连接过
                                                else if (deviceTrack != null && deviceTrack.ConnectType == DeviceConnectEnum.WiFi)
                                                {
                                                    ;
                                                }
                                                else
                                                {
                                                    // 首次连接无线，后面不会进行
                                                    var devInfoTrack = new ARDeviceInfo();
                                                    devInfoTrack.IPAddressPort = trackInfo.ip;
                                                    devInfoTrack.DeviceName = trackInfo.deviceName;
                                                    devInfoTrack.SerialNumber = trackInfo.serviceId;
                                                    devInfoTrack.ServiceId = trackInfo.serviceId;
                                                    devInfoTrack.ConnectType = DeviceConnectEnum.WiFi;
                                                    devInfoTrack.SocketIp = trackInfo.socketIp;
                                                    // ip is expected as host:port. A value that does not
                                                    // split into exactly two parts skips the LAN check
                                                    // and connects directly.
                                                    var ips = devInfoTrack.IPAddressPort.Split(':');
                                                    // IsSameLAN runs inside the try, so a ping exception
                                                    // is caught and polling continues.
                                                    if (ips.Length == 2 && IsSameLAN(ips[0]) == false)
                                                    {
                                                        //连接错误 电脑跟装备连接的WiFi不在同一局域网下  
                                                        ARConnectErrorWifiEvent?.Invoke(devInfoTrack, 101);
                                                        // Code 101 is raised with the new device record and
                                                        // the loop ends; the code is then expired like any
                                                        // other exit.
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        // ConnectDevice only starts the socket; success or
                                                        // failure arrives later through
                                                        // ConnectStateActionHandler.
                                                        ConnectDevice(devInfoTrack);
                                                        break;
                                                    }
                                                }

                                            }
                                        }
                                        else
                                        {
                                            continue;
                                        }

                                    }
                                    catch (Exception)
                                    {
                                        continue;
                                    }
                                    finally
                                    {
                                        // Runs on every way out of the try, including continue,
                                        // break and the catch.
                                        res.Close();
                                    }
                                }
                                else
                                {
                                    // A non-OK status is only traced, and the next poll follows.
                                    Trace.TraceInformation("wifi connect status:" + res.ResponseCode);
                                }
                            }
                        }

                    } while (limit-- > 0);

                    var trackIp = "track null";
                    if (trackInfo != null)
                    {
                        trackIp = trackInfo.ip;
                    }
                    Console.WriteLine("task IP:" + trackIp);
                    // Every way out of the loop, a successful connect included, removes this
                    // task's source and, unless cancelled (the cancel callback has then already
                    // done so), expires the QR code, so the next RequestQuickMarkData
                    // fetches a new one.
                    lock (_cancelList) _cancelList.Remove(tSource);
                    if (!token.IsCancellationRequested)
                    {
                        ClearQrCoder();
                        ARWifiQRInvalidEvent?.Invoke(true);
                    }
                }
            }, token);
            // Runs synchronously inside Cancel on the cancelling thread and repeats the cleanup
            // done at the loop's end.
            token.Register(() =>
            {
                lock (_cancelList) _cancelList.Remove(tSource);
                ClearQrCoder();
                ARWifiQRInvalidEvent?.Invoke(true);
                Console.WriteLine("Canceled");
            });
            // Added before Start, so a MonitorData call that follows can always find and cancel
            // it.
            lock (_cancelList) _cancelList.Add(tSource);
            tasks.Start();
        }


        /// <summary>
        /// Connects from a ConnectData record without the relay poll, the LAN check or a lookup of
        /// an existing device.
        /// </summary>
        public void RadarConnect(ConnectData track)
        {
            var devInfoTrack = new ARDeviceInfo();
            devInfoTrack.IPAddressPort = track.ip;
            devInfoTrack.DeviceName = track.deviceName;
            devInfoTrack.SerialNumber = track.serviceId;
            devInfoTrack.ServiceId = track.serviceId;
            devInfoTrack.ConnectType = DeviceConnectEnum.WiFi;
            devInfoTrack.SocketIp = track.socketIp;
            ConnectDevice(devInfoTrack);
        }
        /// <summary>
        /// Reports Connecting at once, handing it straight to WifiConnectQMsgEvevntMethod rather
        /// than through the queue. It then reuses the device's AdWebSocketManager or creates one,
        /// and subscribes the state handler only when it creates the manager here.
        /// </summary>
        private void ConnectDevice(ARDeviceInfo deviceInfo)
        {
            var queueStack = new AdConnectMessageQueueStack();
            queueStack.ConnectEnumType = DeviceConnectEnum.WiFi;
            queueStack.DeviceInfo = deviceInfo;
            queueStack.StatusCode = AdWifiConnStatusCode.WIFIConnecting;
            //正在连接
            this.WifiConnectQMsgEvevntMethod(queueStack);
            // soketManager is typed as object; any other type stored there fails the as-cast and
            // is replaced by a new manager.
            AdWebSocketManager webSocketManager = deviceInfo.soketManager as AdWebSocketManager;
            if (webSocketManager != null)
            {
                webSocketManager.AddWebSocket(deviceInfo.SocketIp, deviceInfo);
            }
            else
            {
                webSocketManager = new AdWebSocketManager();
                webSocketManager.ConnectStateAction += this.ConnectStateActionHandler;
                webSocketManager.AddWebSocket(deviceInfo.SocketIp, deviceInfo);
                deviceInfo.soketManager = webSocketManager;
            }
        }

        /// <summary>
        /// 销毁二维码
        /// </summary>
        public void ClearQrCoder()
        {
            // Takes _qrLock, so it waits while another thread is inside RequestQuickMarkData.
            lock (_qrLock)
            {

                _qR_Coder = null;
            }
        }



        /// <summary>
        /// Called by the socket manager on state changes; wraps the change and queues it on the
        /// shared manager instead of raising events directly.
        /// </summary>
        private void ConnectStateActionHandler(ARDeviceInfo track, AdWifiConnStatusCode statusCode, DeviceConnectEnum connectEnumType, object par)
        {
            var queueStack = new AdConnectMessageQueueStack();
            queueStack.DeviceInfo = track;
            queueStack.ConnectEnumType = connectEnumType;
            queueStack.StatusCode = statusCode;
            queueStack.Parameter = par;
            lock (_msgQManager.EnQueueMsgLock)
            {
                // Only the item that makes the queue non-empty sets EventWait; later items are
                // added without a signal.
                if (_msgQManager.ConnectMsgMQ.Count == 0)
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(queueStack);
                    _msgQManager.EventWait.Set();
                }
                else
                {
                    _msgQManager.ConnectMsgMQ.Enqueue(queueStack);
                }
            }
        }




        /// <summary>
        /// Handles one status message on a thread-pool task, so two messages can be handled in
        /// either order, and handlers run off the UI thread.
        /// </summary>
        public void WifiConnectQMsgEvevntMethod(AdConnectMessageQueueStack queueStack)
        {
            Task.Factory.StartNew(() =>
            {
                // A null message is ignored.
                if (queueStack != null)
                {
                    ARDeviceInfo devicetrack = null;
                    ARDeviceInfo trackObj = null;
                    switch (queueStack.StatusCode)
                    {
                        case AdWifiConnStatusCode.WIFIConnecting:
                            {
                                if (ARConnectingWifiEvent != null)
                                {
                                    ARConnectingWifiEvent(queueStack.DeviceInfo);
                                }
                            }
                            break;
                        case AdWifiConnStatusCode.WifiConnSuccess:
                            {
                                // 1.已设置USB之后的WiFi连接   
                                // 2.第一次的WIFI连接                              
                                trackObj = CreateARDeviceInfo(queueStack.DeviceInfo, queueStack.ConnectEnumType);
                                // trackObj is queueStack.DeviceInfo itself, now carrying the
                                // details fetched from the phone over HTTP.
                                devicetrack = AndroidDeviceManager.getInstance().FindDeviceByServiceId(trackObj.ServiceId);
                                if (devicetrack != null)
                                {
                                    if (devicetrack.ConnectType == DeviceConnectEnum.USB) // 已设置USB的再切换WIFI
                                    {
                                        // The new WiFi record is passed for disconnection, and no
                                        // connected event is raised.
                                        this.DisConnection(trackObj);
                                    }
                                    else if (devicetrack.ConnectType == DeviceConnectEnum.WiFi)
                                    {
                                        // Replaces the stored WiFi entry with the fresh record
                                        // before announcing it.
                                        AndroidDeviceManager.getInstance().RemoveDeviceByServiceId(devicetrack);
                                        AndroidDeviceManager.getInstance().AddDeviceByServiceId(trackObj);
                                        if (ARConnectedWifiEvent != null)
                                        {
                                            ARConnectedWifiEvent(trackObj);
                                        }
                                    }
                                }
                                else
                                {
                                    AndroidDeviceManager.getInstance().AddDeviceByServiceId(trackObj);
                                    if (ARConnectedWifiEvent != null)
                                    {
                                        ARConnectedWifiEvent(trackObj);
                                    }
                                }
                            }
                            break;
                        case AdWifiConnStatusCode.Disconnect:
                            {
                                // The stored record, not the message's, is removed and passed to
                                // ARDisconnectWifiEvent; it is null when the device was unknown.
                                trackObj = AndroidDeviceManager.getInstance().FindDeviceByServiceId(queueStack.DeviceInfo.ServiceId);
                                if (trackObj != null)
                                {
                                    AndroidDeviceManager.getInstance().RemoveDeviceByServiceId(trackObj);
                                }
                                if (ARDisconnectWifiEvent != null)
                                {
                                    ARDisconnectWifiEvent(trackObj);
                                }
                            }
                            break;
                        case AdWifiConnStatusCode.ConnError:
                            // An int Parameter becomes the error code; anything else, null
                            // included, reports -1.
                            if (queueStack.Parameter is int)
                            {
                                int errorCode = Convert.ToInt32(queueStack.Parameter);
                                if (ARConnectErrorWifiEvent != null)
                                {
                                    ARConnectErrorWifiEvent(queueStack.DeviceInfo, errorCode);
                                }
                            }
                            else
                            {
                                if (ARConnectErrorWifiEvent != null)
                                {
                                    ARConnectErrorWifiEvent(queueStack.DeviceInfo, -1);
                                }
                            }

                            break;
                        case AdWifiConnStatusCode.AppIsActive:
                        case AdWifiConnStatusCode.AppIsBackgroud:
                        case AdWifiConnStatusCode.AppUserPresent:
                        case AdWifiConnStatusCode.AppAppointActovity:
                            // App state events pass the status enum's numeric value as the code.
                            int code = Convert.ToInt32(queueStack.StatusCode);
                            if (ARAppStatusEvent != null)
                            {
                                ARAppStatusEvent(queueStack.DeviceInfo, code);
                            }
                            break;
                        default:
                            break;
                    }
                }
            });
        }



        /// <summary>
        /// Fetches the phone's details from requestDeviceInfoURL formatted with IPAddressPort and
        /// writes them onto track, which is returned. Any exception leaves DeviceBaseData and
        /// DeviceStorage null, but ConnectType is still set.
        /// </summary>
        private ARDeviceInfo CreateARDeviceInfo(ARDeviceInfo track, DeviceConnectEnum connectEnumType)
        {
            DeviceBaseInfo deviceInfo = null;
            List<StorageModel> storageDataList = null;
            try
            {
                var extendHttpClient = new HttpReqNetClientExtend();
                var url = string.Format(AdHttpRequestURLManager.getInstance().requestDeviceInfoURL, track.IPAddressPort);
                var response = extendHttpClient.RequestHttpData(url);
                var responesTrack = JsonConvert.DeserializeObject<AdHttpRequestDeviceInfoTrack>(response);
                if (responesTrack != null)
                {
                    // phoneNumber is taken from track.SerialNumber, which the WiFi paths in this
                    // class set to serviceId.
                    deviceInfo = new DeviceBaseInfo();
                    deviceInfo.androidVersion = responesTrack.androidVersion;
                    deviceInfo.appStore = responesTrack.appStore;
                    deviceInfo.deviceBrand = responesTrack.deviceBrand;
                    deviceInfo.deviceModel = responesTrack.deviceModel;
                    deviceInfo.deviceName = responesTrack.deviceName;
                    deviceInfo.screenSize = responesTrack.screenSize;
                    deviceInfo.deviceName = responesTrack.deviceName;
                    // 手机号
                    deviceInfo.phoneNumber = track.SerialNumber;

                    // The phone's own name replaces the name from the relay poll.
                    track.DeviceName = responesTrack.deviceName;
                    track.subPlatform = responesTrack.subPlatform;
                    storageDataList = responesTrack.storageDataList;
                }
            }
            catch (Exception)
            {
            }

            track.DeviceBaseData = deviceInfo;
            track.DeviceStorage = storageDataList;
            track.ConnectType = connectEnumType;

            return track;
        }

        /// <summary>
        /// statusCode is the numeric AdWifiConnStatusCode of the app state.
        /// </summary>
        public delegate void ARAppStatusHandler(ARDeviceInfo deviceInfo, int statusCode);
        /// <summary>
        /// StatusCode is 101 for a LAN mismatch, the int Parameter of a ConnError message, or -1.
        /// </summary>
        public delegate void ARConnectErrorWifiHandler(ARDeviceInfo deviceInfo, int StatusCode);
        public delegate void ARConnectedWifiHandler(ARDeviceInfo deviceInfo);
        public delegate void ARConnectingWifiHandler(ARDeviceInfo deviceInfo);
        public delegate void ARDisconnectWifiHandler(ARDeviceInfo deviceInfo);
        /// <summary>
        /// Raised with true in every call in this class.
        /// </summary>
        public delegate void ARWifiQRInvalidHandler(bool isInvalid);
    }
}
