namespace Project.AndroidData.Connect
{
    /// <summary>
    /// 表示连接线是UsbDevice设备
    /// </summary>
    public class UsbDevice
    {
        /// <summary>
        /// 厂商码
        /// </summary>
        public string VID { get; set; }
        /// <summary>
        /// 产品码
        /// </summary>
        public string PID { get; set; }
        /// <summary>
        /// 设备品牌
        /// </summary>
        public string Brand { get; set; }
    }
}
