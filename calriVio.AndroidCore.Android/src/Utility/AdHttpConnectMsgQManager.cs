/*
 * Routes connection messages from a queue to subscribers on one background task. A producer
 * enqueues into ConnectMsgMQ and must then set EventWait, because the loop blocks on it while the
 * queue is empty. The loop dequeues under EnQueueMsgLock and raises the USB or Wi-Fi event, or
 * asks an ERROR message's socket to resend. getInstence creates one instance lazily, and its
 * constructor starts the loop. The instance also keeps a map from address to socket for open
 * links.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using calriVio.AndroidCore.Android.Model;
using System.Diagnostics;
using calriVio.AndroidCore.Android.Interface;

namespace calriVio.AndroidCore.Android.Utility
{
    public class AdHttpConnectMsgQManager
    {
          private static AdHttpConnectMsgQManager _instence;
        public delegate void ConnectMsgEvevntHandler(AdConnectMessageQueueStack queueStack);
        public event ConnectMsgEvevntHandler ConnectMsgEvevnt;

        public delegate void WifiConnectMsgEvevntHandler(AdConnectMessageQueueStack queueStack);
        public event WifiConnectMsgEvevntHandler WifiConnectMsgEvevnt;

        public Dictionary<string, object> _connectedStateList = new Dictionary<string, object>();

        public Dictionary<string, object> ConnectedStateList { get => _connectedStateList; set => _connectedStateList = value; }

        public object EnQueueMsgLock = new object();
        /// <summary>
        /// Manual reset, so the handle stays signalled until the loop resets it after waking.
        /// </summary>
        private EventWaitHandle _eventWait = new EventWaitHandle(false, EventResetMode.ManualReset);//线程通信：阻塞模式

        public EventWaitHandle EventWait { get => _eventWait; set => _eventWait = value; }

        private ConcurrentQueue<AdConnectMessageQueueStack> _connectMsgMQ = new ConcurrentQueue<AdConnectMessageQueueStack>();
        public ConcurrentQueue<AdConnectMessageQueueStack> ConnectMsgMQ
        {
            get
            {
                return _connectMsgMQ;
            }
            set
            {
                _connectMsgMQ = value;
            }
        }

        /// <summary>
        /// The loop starts here, and messages dequeued before a handler is attached are dropped,
        /// because the events are raised with ?.Invoke.
        /// </summary>
        private AdHttpConnectMsgQManager()
        {
            MonitorConnectState();
        }

        public static AdHttpConnectMsgQManager getInstence()
        {

            if (_instence == null)
            {
                _instence = new AdHttpConnectMsgQManager();

                return _instence;
            }
            else
            {
                return _instence;
            }
        }

        private void MonitorConnectState()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    while (true)
                    {
                        // The loop waits only when the queue looks empty. Resetting right after
                        // waking loses no items added meanwhile, because the next pass sees Count
                        // > 0 and skips the wait.
                        if (_connectMsgMQ.Count == 0)
                        {
                            EventWait.WaitOne();
                            EventWait.Reset();
                        }

                        // Handlers run while EnQueueMsgLock is held, so any code that takes this
                        // lock waits until dispatch finishes.
                        lock (EnQueueMsgLock)
                        {
                            AdConnectMessageQueueStack message = null;
                            if (_connectMsgMQ.TryDequeue(out message))
                            {
                                if (message != null)
                                {
                                    // Message types other than USB, Wi-Fi and ERROR are dequeued
                                    // and dropped.
                                    switch (message.ConnectEnumType)
                                    {
                                        case DeviceConnectEnum.USB:
                                            ConnectMsgEvevnt?.Invoke(message);
                                            break;
                                        case DeviceConnectEnum.WiFi:
                                            WifiConnectMsgEvevnt?.Invoke(message);
                                            break;
                                        case DeviceConnectEnum.ERROR:
                                            // For ERROR, the device's soketManager is asked to
                                            // resend through TryConnect, and it is skipped when it
                                            // does not implement IWSOperate.
                                            IWSOperate socket = message.DeviceInfo.soketManager as IWSOperate;
                                            socket?.TryConnect();
                                            break;
                                    }
                                }
                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    // Any exception, including one thrown by a handler, starts a new loop task,
                    // and the failed message is not dispatched again.
                    Trace.TraceError("MonitorConnectState Exception:" + e.StackTrace);
                    EventWait.Reset();//信号设置为无信号
                    MonitorConnectState();
                }
            });
        }

        /// <summary>
        /// Null or empty addresses always give null.
        /// </summary>
        public object FindConnectedWebSocket(string ip)
        {
            if (!string.IsNullOrEmpty(ip) && ConnectedStateList.ContainsKey(ip))
            {
                return ConnectedStateList[ip];
            }
            return null;
        }
        public void RemoveConnectedWebSocket(string ip)
        {
            if (!string.IsNullOrEmpty(ip) && ConnectedStateList.ContainsKey(ip))
            {
                ConnectedStateList.Remove(ip);
            }
        }
        /// <summary>
        /// The first socket stored for an address is kept, and later adds for the same address are
        /// ignored.
        /// </summary>
        public void AddConnectedWebSocket(string ip, object webSocket)
        {
            if (!string.IsNullOrEmpty(ip) && !ConnectedStateList.ContainsKey(ip))
            {
                ConnectedStateList.Add(ip, webSocket);
            }
        }
    }
}
