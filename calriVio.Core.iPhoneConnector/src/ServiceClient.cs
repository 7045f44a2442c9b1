/*
 * One connection to a service on the device (the app installer, SpringBoard, house arrest, the
 * backup agent ...): started inside a lockdown session through the Apple device layer, it carries
 * property-list messages, each sent and received behind its length as four big-endian bytes.
 */
using calriVio.Core.iTunesAPI;
using calriVio.Utilities.Plist;
using System;
using System.Collections.Generic;
using System.Text;

namespace calriVio.Core.iPhoneConnector
{
    internal class ServiceClient
    {
        private readonly IPhone _iphone;

        public ServiceClient(IPhone iphone)
        {
            _iphone = iphone;
        }

        /// <summary>The service handle the device layer started; zero before.</summary>
        public IntPtr Service { get; private set; }

        /// <summary>The connection to the service; 0 when it is not started.</summary>
        public long Connection { get; private set; }

        /// <summary>Starts the service; 0 when it started, else the device layer's error.</summary>
        public int Start(string serviceName)
        {
            int ret = _iphone.AMDeviceConnectOrCheck();
            if (ret == 0)
            {
                ret = _iphone.AMDeviceStartSession();
            }
            if (ret != 0)
            {
                return ret;
            }
            IntPtr service = IntPtr.Zero;
            ret = AppleMobileDeviceAPI.AMDeviceStartService(_iphone.DeviceHandle, serviceName, ref service, IntPtr.Zero);
            _iphone.DeviceStopSession();
            if (ret == 0)
            {
                Service = service;
                Connection = AppleMobileDeviceAPI.AMDServiceConnectionCreate(service, IntPtr.Zero, IntPtr.Zero);
                if (Connection == 0)
                {
                    ret = -1;
                }
            }
            return ret;
        }

        /// <summary>Uses a connection started elsewhere.</summary>
        public void Attach(long connection)
        {
            Connection = connection;
        }

        public bool Send(object message)
        {
            return SendBytes(Length(Encoding.UTF8.GetBytes(PListReadWrite.writeXml(message))));
        }

        /// <summary>The next message as its bytes; null when none comes.</summary>
        public byte[] ReceiveMessage()
        {
            byte[] header = ReceiveBytes(4);
            if (header == null)
            {
                return null;
            }
            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            return length > 0 ? ReceiveBytes(length) : null;
        }

        /// <summary>The next message; null when none comes or it can't be read.</summary>
        public object Receive()
        {
            byte[] body = ReceiveMessage();
            try
            {
                return body == null ? null : PListReadWrite.readPlist(body);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>Sends a request and returns the answer's dictionary; null when there is none.</summary>
        public Dictionary<string, object> Request(object message)
        {
            return Send(message) ? Receive() as Dictionary<string, object> : null;
        }

        public bool SendBytes(byte[] data)
        {
            return Connection != 0 && AppleMobileDeviceAPI.AMDServiceConnectionSend(Connection, data, data.Length) == data.Length;
        }

        /// <summary>Exactly count bytes; null when the connection ends first.</summary>
        public byte[] ReceiveBytes(int count)
        {
            if (Connection == 0)
            {
                return null;
            }
            var data = new byte[count];
            int received = 0;
            var chunk = new byte[Math.Min(count, 64 * 1024)];
            while (received < count)
            {
                int n = AppleMobileDeviceAPI.AMDServiceConnectionReceive(Connection, chunk, Math.Min(chunk.Length, count - received));
                if (n <= 0)
                {
                    return null;
                }
                Array.Copy(chunk, 0, data, received, n);
                received += n;
            }
            return data;
        }

        public void Close()
        {
            if (Connection != 0)
            {
                AppleMobileDeviceAPI.AMDServiceConnectionInvalidate(Connection);
                Connection = 0;
            }
        }

        /// <summary>data behind its length as four big-endian bytes.</summary>
        public static byte[] Length(byte[] data)
        {
            var message = new byte[4 + data.Length];
            message[0] = (byte)(data.Length >> 24);
            message[1] = (byte)(data.Length >> 16);
            message[2] = (byte)(data.Length >> 8);
            message[3] = (byte)data.Length;
            Array.Copy(data, 0, message, 4, data.Length);
            return message;
        }
    }
}
