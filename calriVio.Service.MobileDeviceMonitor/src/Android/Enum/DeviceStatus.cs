namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum
{
    /// <summary>
    /// 设备状态
    /// </summary>
    public enum DeviceStatus
    {
        /// <summary>
        /// 默认
        /// </summary>
        NotSet,

        /// <summary>
        /// 是在线
        /// </summary>
        Online,

        /// <summary>
        /// 离线
        /// </summary>
        Offline,

        /// <summary>
        /// 未授权
        /// </summary>
        Unauthorized,

        /// <summary>
        /// 未知
        /// </summary>
        Unknow,

        /// <summary>
        /// Fastboot模式
        /// </summary>
        FastbootMode,

        /// <summary>
        /// Recovery模式
        /// </summary>
        RecoveryMode
    }
}
