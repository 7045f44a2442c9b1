using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect;
using calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.WebSocket;

namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Model
{
    /// <summary>
    /// A state change that a connected phone reports (app in front or behind, screen on or off).
    /// </summary>
    public class MessageModel
    {
        public string DeviceNumber { get; set; }

        public string DeviceName { get; set; }

        public AdWifiConnStatusCode MessageType { get; set; }

        public ConnectedType ConnectType { get; set; }

        public object Parameter { get; set; }
    }
}
