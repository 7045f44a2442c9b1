/*
 * Describes one phone found through ADB over USB, adding serial number, connection addresses, an
 * untyped WebSocket slot, brand and phone details to the inherited USB identifiers.
 */
using Project.AndroidData.Enums;

namespace Project.AndroidData.Connect
{
    public class AdbDevice: UsbDevice
    {
        //设备序列号
        public string SerialNumber { get; set; }
        public object WebSocket { get; set; }
        //通过ADB走USB端口的ip
        public string IP { get; set; }
        //socket连接的IP
        public string SocketIP { get; set; }
        public int retryCheckAdb = 3; //adb枚举检测重试次数

        /// <summary>
        /// Defaults to MORE, the unknown brand, until a brand is assigned.
        /// </summary>
        public AndroidBrandType BrandType { get; set; } = AndroidBrandType.MORE;
        public DeviceInfo DeviceInfo { get; set; }
    }
}
