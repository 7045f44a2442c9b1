namespace calriVio.Service.MobileDeviceMonitor.Enums
{
    /// <summary>
    /// 设备类型 
    /// </summary>
    public enum DeviceType
    {
        /// <summary>
        /// 苹果设备
        /// </summary>
        iOS,
        /// <summary>
        /// 安卓设备
        /// </summary>
        Android
    }
}
