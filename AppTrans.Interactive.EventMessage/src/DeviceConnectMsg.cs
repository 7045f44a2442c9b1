namespace AppTrans.Interactive.EventMessage
{
    /// <summary>
    /// 连接状态
    /// </summary>
    public enum ConnectKind
    {
        /// <summary>
        /// None is declared last, so default(ConnectKind) is Connecting, not None. A
        /// DeviceConnectMsg whose ConnectKind is never set therefore reads as Connecting.
        /// </summary>
        Connecting,
        NormalConnect,
        NormalDisConnect,
        RecoverConnect,
        RecoverDisConnect,
        DFUConnect,
        DFUDisConnect,
        MoreThanOneDeviceConnected,
        None
    }

    /// <summary>
    /// 设备类型
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// IOS 设备
        /// </summary>
        iOS,
        /// <summary>
        /// 安卓设备
        /// </summary>
        Android
    }

    public class DeviceConnectMsg
    {
        /// <summary>
        /// 设备类型
        /// </summary>
        public DeviceType DeviceType { get; set; }
        /// <summary>
        /// 连接状态
        /// </summary>
        public ConnectKind ConnectKind { get; set; }
        /// <summary>
        /// 设备序列号
        /// </summary>
        public string DeviceSerialNumber { get; set; }
        /// <summary>
        /// 设备进程
        /// </summary>
        public System.IntPtr DeviceIntPtr { get; set; }
    }
}
