/*
 * Sets up adb port forwards from a local port to a fixed port inside a device, and records the
 * connect mode for each device serial. The HTTP and WebSocket getters share PortForward and differ
 * only in the device port, 9918 or 9999. A shared instance is created lazily under a lock.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket
{
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Model;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Model.FSocket;
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.USB.ADB;
    using System.Collections.Generic;
    using System.Net.Sockets;

    class SocketFactory
    {
        /// <summary>
        /// Arguments for adb forward: {0} is the device serial, {1} the local port and {2} the
        /// device port. Serial ABC with ports 55019 and 9918 gives "-s ABC forward tcp:55019
        /// tcp:9918 ".
        /// </summary>
        const string _forwardArgument = "-s {0} forward tcp:{1} tcp:{2} ";

        private static SocketFactory socketFactory;

        private Dictionary<string, SocketModel> CreatedSocketList;

        private static object _lockInit = new object();

        private const int _androidPort = 55518;

        private const int _httpSocketPort = 9918;
        private const int _webSocketPort = 9999;
        public const string _localIP = "127.0.0.1";
        private object _lockAdd;

        public static SocketFactory Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (socketFactory == null)
                    {
                        socketFactory = new SocketFactory();
                    }
                    return SocketFactory.socketFactory;
                }
            }
        }

        private SocketFactory()
        {
            this._lockAdd = new object();
            this.CreatedSocketList = new Dictionary<string, SocketModel>();
        }

        public void SetConnectMode(ConnectModel connectModel, ConnectedType connectedType)
        {
            lock (this._lockAdd)
            {
                SocketModel socketModel = new SocketModel()
                {
                    ConnectModel = connectModel,
                    ConnectType = connectedType
                };
                // Indexing by serial replaces any earlier entry for the same device, where Add
                // would throw.
                this.CreatedSocketList[connectModel.SerialNumber] = socketModel;
            }
        }

        public int GetHttpSocketAvailablePort(string deviceNumber, int port = -1)
        {
            // A port of -1 takes a new port from PortManager, which stays marked in use until
            // PortManager.ReleasePort is called with it. Any other value is forwarded as given,
            // and the local port is returned either way.
            if (port == -1)
            {
                port = PortManager.Instance.GetPort().Port;
            }
            PortForward(deviceNumber, port, _httpSocketPort);

            return port;
        }

        public int GetWebSocketAvailablePort(string deviceNumber, int port = -1)
        {
            if (port == -1)
            {
                port = PortManager.Instance.GetPort().Port;
            }
            PortForward(deviceNumber, port, _webSocketPort);

            return port;
        }

        private void PortForward(string deviceNumber, int port, int bindPort)
        {
            ADBTool.startcmd(string.Format(_forwardArgument, deviceNumber, port, bindPort));
        }
    }
}
