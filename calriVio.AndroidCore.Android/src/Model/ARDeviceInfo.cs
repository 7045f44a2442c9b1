/*
 * Describes one phone for both USB and WiFi links, carrying its addresses, identity, connection
 * state, socket manager and the details fetched after connecting.
 */
using System.Collections.Generic;

namespace calriVio.AndroidCore.Android.Model
{
    public class ARDeviceInfo
    {
        public bool isSetSMSApp;

        public bool isSwitchFromWIFI;

        /// <summary>
        /// 地址Port
        /// </summary>
        public string IPAddressPort { get; set; }

        /// <summary>
        /// Socket地址，如果有则代表通过WebSocket连接的
        /// </summary>
        public string SocketIp { get; set; }

        /// <summary>
        /// 设备名称
        /// </summary>
        public string DeviceName { get; set; }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Key the device manager uses to find, add and remove devices; the WiFi paths set it and
        /// SerialNumber to the same serviceId.
        /// </summary>
        public string ServiceId { get; set; }

        /// <summary>
        /// WebSocketManager
        /// </summary>
        public object soketManager { get; set; }

        /// <summary>
        /// 设备子平台： 手机或者平板
        /// </summary>
        public string subPlatform { get; set; }

        /// <summary>
        /// 设备是否连接完成 
        /// wifi-socket连接后 HTTP还要处理  联系人  照片  应用信息  数据库路径   SD路径
        /// </summary>
        private bool _connectComplete;
        public bool ConnectComplete
        {
            get { return _connectComplete; }
            set { _connectComplete = value; }
        }

        /// <summary>
        /// 连接状态  USB连接 WIFI连接 断开
        /// </summary>
        private DeviceConnectEnum _connectType;
        /// <summary>
        /// Compared with the stored entry on a successful WiFi link: a WiFi entry is replaced,
        /// while a USB entry leads to a disconnect.
        /// </summary>
        public DeviceConnectEnum ConnectType
        {
            get { return _connectType; }
            set { _connectType = value; }
        }

        public string VPID { get; set; }

        /// <summary>
        /// 基本信息，设备不一定有该数据
        /// </summary>
        public DeviceBaseInfo DeviceBaseData { get; set; }

        /// <summary>
        /// 存储设备列表
        /// </summary>
        public List<StorageModel> DeviceStorage { get; set; }
    }
}
