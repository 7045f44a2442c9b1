namespace calriVio.Core.iPhoneConnector
{
    /// <summary>
    /// 连接类型
    /// </summary>
    public enum ConnetTypeEnum
    {
        /// <summary>
        /// 未知类型
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// USB类型
        /// </summary>
        USBConnect = 1,
        /// <summary>
        /// WIFI类型
        /// </summary>
        WifiConnect = 2
    }
}
