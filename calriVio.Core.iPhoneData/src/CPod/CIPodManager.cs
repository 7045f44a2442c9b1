/*
 * The connected iOS devices, each as its device object (IPod), by device key (the UDID). The
 * device monitor adds a device when its connection is ready and removes it when it goes away;
 * callers look devices up by key.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using calriVio.Core.iPhoneConnector;
using calriVio.Core.iPhoneData.IPodDevice.FileSystems;

namespace calriVio.Core.iPhoneData.CPod
{
    public class CIPodManager
    {
        private static readonly CIPodManager _instance = new CIPodManager();
        private readonly Dictionary<string, IPod> _pods = new Dictionary<string, IPod>();
        private readonly object _lock = new object();

        private CIPodManager()
        {
        }

        public static CIPodManager getInstance()
        {
            return _instance;
        }

        /// <summary>The device object for the key, or null when no such device is connected.</summary>
        public IPod GetCIPodByKey(string key)
        {
            if (string.IsNullOrEmpty(key))
                return null;
            lock (_lock)
            {
                return _pods.TryGetValue(key, out IPod pod) ? pod : null;
            }
        }

        public List<IPod> GetAllCIPod()
        {
            lock (_lock)
            {
                return _pods.Values.ToList();
            }
        }

        /// <summary>
        /// Builds the device object over a ready connection and keeps it under key; a device already
        /// held under the key is replaced.
        /// </summary>
        public IPod AddCIPod(string key, IPhone phone)
        {
            IPod pod = new IPod(new IPhoneFileSystem(phone), IPodLoadAction.NoSync);
            lock (_lock)
            {
                _pods[key] = pod;
            }
            Trace.TraceInformation("Device added: " + key);
            return pod;
        }

        public void RemoveCIPod(string key)
        {
            lock (_lock)
            {
                if (_pods.TryGetValue(key, out IPod pod))
                {
                    pod.IsConnected = false;
                    _pods.Remove(key);
                }
            }
        }
    }
}
