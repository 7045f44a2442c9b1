/*
 * Carries one connection status change with its device, link type and an optional extra value,
 * such as an int error code.
 */
using WebSocket4Net;

namespace calriVio.AndroidCore.Android.Model
{
    public class AdConnectMessageQueueStack
    {
        public ARDeviceInfo DeviceInfo { get; set; }

        public WebSocket WebSocket { get; set; }

        public DeviceConnectEnum ConnectEnumType { get; set; }

        public AdWifiConnStatusCode StatusCode { get; set; }

        public object Parameter { get; set; }
    }
}
