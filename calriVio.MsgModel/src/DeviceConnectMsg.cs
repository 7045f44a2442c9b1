/*
 * Describes one device connection change: the platform, the kind of connect or disconnect, the
 * serial number and a native pointer handle.
 */
namespace calriVio.MsgModel
{
    public class DeviceConnectMsg
    {
        /// <summary>
        /// IOS/Android
        /// </summary>
        public DeviceType DeviceType { get; set; }
        public ConnectKind ConnectKind { get; set; }
        public string DeviceSerialNumber { get; set; }
        public System.IntPtr DeviceIntPtr { get; set; }
    }
}
