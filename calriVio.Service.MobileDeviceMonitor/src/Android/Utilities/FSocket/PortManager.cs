/*
 * Hands out local TCP port numbers from one shared pool and takes them back. Each port handed out
 * is kept as a PortModel in a list guarded by a single lock. GetPort marks a model in use and
 * ReleasePort marks it free again. Models are never removed, so a released port is offered again
 * before any new number is tried.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Utilities.FSocket
{
    using calriVio.Service.MobileDeviceMonitor.Services.Android.Model.FSocket;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.CompilerServices;

    internal class PortManager
    {
        private const int _startPort = 55018;

        private static PortManager portManager;

        private List<PortModel> _ports;

        private static object _lockInit = new object();

        private object _lockAdd = new object();

        private int _currentPort;

        /// <summary>
        /// Chosen once in the constructor as the first value from 70000 upward that IsPortAbailable
        /// accepts, and copied into every new PortModel.
        /// </summary>
        private int _bindPort = 70000;

        public static PortManager Instance
        {
            get
            {
                lock (_lockInit)
                {
                    if (portManager == null)
                    {
                        portManager = new PortManager();
                    }
                    return PortManager.portManager;
                }
            }
        }

        private PortManager()
        {
            this._ports = new List<PortModel>();
            this._currentPort = 55018;
            while (!PortTool.IsPortAbailable(this._bindPort))
            {
                this._bindPort++;
            }
        }

        public PortModel GetPort()
        {
            PortModel portModel;
            lock (this._lockAdd)
            {
                // A released model is reused only if no TCP listener holds its port at this
                // moment.
                portModel = this._ports.FirstOrDefault((PortModel p) => p.IsAvailiable && PortTool.IsPortAbailable(p.Port));
                if (portModel == null)
                {
                    // _currentPort is advanced before each check, so with 55019 free the first new
                    // port is 55019, and a port that has a listener, such as 55020, is skipped.
                    do
                    {
                        this._currentPort++;
                    }
                    while (!PortTool.IsPortAbailable(this._currentPort));
                    portModel = new PortModel()
                    {
                        Port = this._currentPort,
                        BindPort = this._bindPort
                    };
                    this._ports.Add(portModel);
                }
                portModel.IsAvailiable = false;
            }
            return portModel;
        }

        public void ReleasePort(int port)
        {
            lock (this._lockAdd)
            {
                // Only the first model with that port is freed; an unknown port is ignored.
                PortModel portModel = this._ports.FirstOrDefault((PortModel p) => p.Port == port);
                if (portModel != null)
                {
                    portModel.IsAvailiable = true;
                }
            }
        }
    }
}
