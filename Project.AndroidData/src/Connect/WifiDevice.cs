/*
 * Holds the same serial, WebSocket, address and detail fields as AdbDevice for a phone reached
 * over Wi-Fi, without USB identifiers, brand or retry count.
 */
namespace Project.AndroidData.Connect
{
    public class WifiDevice
    {
        //设备序列号
        public string SerialNumber { get; set; }
        public object WebSocket { get; set; }
        //通过ADB走USB端口的ip
        public string IP { get; set; }
        //socket连接的IP
        public string SocketIP { get; set; }
        public DeviceInfo DeviceInfo { get; set; }

    }
}
