/*
 * Pairs an endpoint string with a ConnectModeEnum value and carries data only.
 */
namespace calriVio.Core.AndroidSupport.AndroidSocket.MutilConnect
{
    /// <summary>
    /// 连接模式数据
    /// </summary>
    public class ConnectModeData
    {
        public string IPEndPoint { get; set; }

        public ConnectModeEnum ConnectModeItem { get; set; }
    }
}
