using calriVio.AndroidCore.Android.Model;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace calriVio.AndroidCore.Android
{
    /// <summary>
    /// The radar connection's UDP port, the one the "Find_Android" firewall rule opens.
    /// </summary>
    internal static class RadarPort
    {
        public const int Port = 6931;
    }

    /// <summary>
    /// Listens on the radar port for the phones' announcements, each a ConnectData as JSON, and
    /// hands every one that names its device to the handler. Other datagrams are ignored.
    /// </summary>
    public class UdpServer
    {
        private readonly Action<ConnectData> _handler;
        private UdpClient _client;

        public UdpServer(Action<ConnectData> handler)
        {
            _handler = handler;
        }

        /// <summary>
        /// Starts receiving on a background thread; a port already taken is logged and nothing is
        /// received.
        /// </summary>
        public void Received()
        {
            try
            {
                _client = new UdpClient();
                _client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
                _client.Client.Bind(new IPEndPoint(IPAddress.Any, RadarPort.Port));
            }
            catch (SocketException ex)
            {
                Trace.TraceError("radar listener not started: " + ex.Message);
                return;
            }
            Thread thread = new Thread(ReceiveLoop) { IsBackground = true, Name = "RadarUdpServer" };
            thread.Start();
        }

        private void ReceiveLoop()
        {
            IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);
            while (true)
            {
                byte[] datagram;
                try
                {
                    datagram = _client.Receive(ref remote);
                }
                catch (Exception ex)
                {
                    Trace.TraceError("radar listener stopped: " + ex.Message);
                    return;
                }
                ConnectData data = null;
                try
                {
                    data = JsonConvert.DeserializeObject<ConnectData>(Encoding.UTF8.GetString(datagram));
                }
                catch (JsonException)
                {
                }
                if (data != null && !string.IsNullOrEmpty(data.deviceId))
                {
                    _handler(data);
                }
            }
        }
    }

    /// <summary>
    /// While started, announces this computer on the radar port every two seconds, as TrustData
    /// JSON (its service id and user name), so that phones on the network answer.
    /// </summary>
    public class UdpBroadcast
    {
        private Timer _timer;

        public void Start()
        {
            if (_timer != null)
            {
                return;
            }
            byte[] announcement = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new TrustData
            {
                serviceId = FindDeviceManager.GetComputerIDNew(),
                deviceName = Environment.UserName
            }));
            _timer = new Timer(_ => Send(announcement), null, 0, 2000);
        }

        public void Stop()
        {
            _timer?.Dispose();
            _timer = null;
        }

        private static void Send(byte[] announcement)
        {
            try
            {
                using (UdpClient client = new UdpClient { EnableBroadcast = true })
                {
                    client.Send(announcement, announcement.Length, new IPEndPoint(IPAddress.Broadcast, RadarPort.Port));
                }
            }
            catch (SocketException ex)
            {
                Trace.TraceWarning("radar announcement not sent: " + ex.Message);
            }
        }
    }
}
