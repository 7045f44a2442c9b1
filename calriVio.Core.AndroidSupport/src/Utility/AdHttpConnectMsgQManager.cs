/*
 * Turns queued device-connection messages into events on a single background consumer. Producers
 * put `AdConnectMessageQueueStack` items on `ConnectMsgMQ` and signal `EventWait`; the task
 * started by the private constructor sleeps while the queue is empty, then dequeues under
 * `EnQueueMsgLock`. USB messages raise `ConnectMsgEvevnt`, WiFi messages raise
 * `WifiConnectMsgEvevnt`, and ERROR messages make the device's socket manager retry its
 * connection. A separate dictionary maps an ip string to a connected WebSocket object.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using calriVio.Core.AndroidSupport.Interface;
using calriVio.Core.AndroidSupport.Model;

namespace calriVio.Core.AndroidSupport.Utility
{
    public class AdHttpConnectMsgQManager
    {
        private static AdHttpConnectMsgQManager _instence;

        public delegate void ConnectMsgEvevntHandler(AdConnectMessageQueueStack queueStack);

        public delegate void WifiConnectMsgEvevntHandler(AdConnectMessageQueueStack queueStack);

        /// <summary>
        /// Keyed by ip string; add, find and remove do no locking of their own.
        /// </summary>
        public Dictionary<string, object> _connectedStateList = new Dictionary<string, object>();

        private ConcurrentQueue<AdConnectMessageQueueStack> _connectMsgMQ = new ConcurrentQueue<AdConnectMessageQueueStack>();
        /// <summary>
        /// Manual reset: once set it stays signalled until the consumer calls `Reset`, so a signal
        /// sent while the consumer is busy is not lost.
        /// </summary>
        private EventWaitHandle _eventWait = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Public so producers can take the same lock while enqueuing; the consumer holds it for
        /// the whole dispatch, including the event handlers.
        /// </summary>
        public object EnQueueMsgLock = new object();

        private AdHttpConnectMsgQManager()
        {
            // The consumer loop starts as soon as the singleton is created, before any handler is
            // attached; a message dequeued while an event has no subscribers is dropped.
            MonitorConnectState();
        }

        public event ConnectMsgEvevntHandler ConnectMsgEvevnt;
        public event WifiConnectMsgEvevntHandler WifiConnectMsgEvevnt;

        public Dictionary<string, object> ConnectedStateList
        {
            get { return _connectedStateList; }
            set { _connectedStateList = value; }
        }

        public EventWaitHandle EventWait
        {
            get { return _eventWait; }
            set { _eventWait = value; }
        }


        public ConcurrentQueue<AdConnectMessageQueueStack> ConnectMsgMQ
        {
            get { return _connectMsgMQ; }
            set { _connectMsgMQ = value; }
        }

        /// <summary>
        ///     实例
        /// </summary>
        /// <returns> AdHttpConnectMsgQManager </returns>
        public static AdHttpConnectMsgQManager getInstence()
        {
            // Lazily creates the one instance, and with it the one consumer task.
            if (_instence == null)
            {
                _instence = new AdHttpConnectMsgQManager();
                return _instence;
            }
            return _instence;
        }

        private void MonitorConnectState()
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    //从信息队列获取消息
                    while (true)
                    {
                        // The consumer waits only when the queue is empty. After waking it resets
                        // the event itself, so the next empty queue blocks again instead of
                        // spinning.
                        if (_connectMsgMQ.Count == 0)
                        {
                            EventWait.WaitOne();
                            EventWait.Reset();
                        }
                        // A `TryDequeue` that finds nothing, which can happen after a wake-up,
                        // just loops back to the emptiness check.
                        lock (EnQueueMsgLock)
                        {
                            AdConnectMessageQueueStack stackMessage;
                            if (_connectMsgMQ.TryDequeue(out stackMessage) && stackMessage != null)
                            {
                                switch (stackMessage.ConnectEnumType)
                                {
                                    case DeviceConnectEnum.USB:
                                        // Copying the delegate to a local means a handler removed
                                        // between the null check and the call cannot turn the call
                                        // into a null invocation.
                                        ConnectMsgEvevntHandler connectHandler = ConnectMsgEvevnt;
                                        if (connectHandler != null)
                                        {
                                            connectHandler(stackMessage);
                                        }
                                        break;
                                    case DeviceConnectEnum.WiFi:
                                        WifiConnectMsgEvevntHandler wifiHandler = WifiConnectMsgEvevnt;
                                        if (wifiHandler != null)
                                        {
                                            wifiHandler(stackMessage);
                                        }
                                        break;
                                    case DeviceConnectEnum.ERROR:
                                        // An ERROR message makes the device's socket manager retry
                                        // with a 5000 wait time, on the consumer thread; other
                                        // messages wait until it returns.
                                        IWSOperate wsOperate = stackMessage.DeviceInfo.soketManager as IWSOperate;
                                        if (wsOperate != null)
                                        {
                                            wsOperate.TryConnect(5000);
                                        }
                                        break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Trace.TraceError("MonitorConnectState Exception:" + ex.StackTrace);

                    // Any exception, such as one thrown by a handler, ends this task; the message
                    // that caused it is already dequeued. The event is reset and a fresh task is
                    // started, so consumption continues.
                    EventWait.Reset();

                    MonitorConnectState();
                }
            });
        }

        /// <summary>
        ///     查找WebSocket
        /// </summary>
        /// <param name="ip"> </param>
        /// <returns> </returns>
        public object FindConnectedWebSocket(string ip)
        {
            if (!string.IsNullOrEmpty(ip))
            {
                if (ConnectedStateList.ContainsKey(ip))
                {
                    return ConnectedStateList[ip];
                }
            }
            return null;
        }

        /// <summary>
        ///     移除对应的WebSocket
        /// </summary>
        /// <param name="ip"> </param>
        public void RemoveConnectedWebSocket(string ip)
        {
            if (!string.IsNullOrEmpty(ip))
            {
                if (ConnectedStateList.ContainsKey(ip))
                {
                    ConnectedStateList.Remove(ip);
                }
            }
        }

        /// <summary>
        ///     添加WebSocket
        /// </summary>
        /// <param name="ip"> </param>
        /// <param name="webSocket"> </param>
        public void AddConnectedWebSocket(string ip, object webSocket)
        {
            if (!string.IsNullOrEmpty(ip))
            {
                if (!ConnectedStateList.ContainsKey(ip))
                {
                    // An ip that is already present keeps its first WebSocket; the new one is
                    // ignored rather than replacing it.
                    ConnectedStateList.Add(ip, webSocket);
                }
            }
        }
    }
}
