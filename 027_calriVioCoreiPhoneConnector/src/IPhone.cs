/*
 * One connected iPhone, as the services of this part start from it: the device handle that the
 * device notification hands in, and the connect and session calls on it through the Apple device
 * layer (calriVio.Core.iTunesAPI). Only the members the parts call.
 */
using calriVio.Core.iTunesAPI;
using System;

namespace calriVio.Core.iPhoneConnector
{
    public class IPhone
    {
        private bool _connected;

        public IPhone(IntPtr deviceHandle)
        {
            DeviceHandle = deviceHandle;
        }

        public IntPtr DeviceHandle { get; }

        /// <summary>
        /// Connects to the device unless this object already did; 0 when connected, else the device
        /// layer's error.
        /// </summary>
        public int AMDeviceConnectOrCheck()
        {
            if (_connected)
            {
                return 0;
            }
            int ret = AppleMobileDeviceAPI.AMDeviceConnect(DeviceHandle);
            _connected = ret == 0;
            return ret;
        }

        /// <summary>0 when the session started, else the device layer's error.</summary>
        public int AMDeviceStartSession()
        {
            return AppleMobileDeviceAPI.AMDeviceStartSession(DeviceHandle);
        }
    }
}
