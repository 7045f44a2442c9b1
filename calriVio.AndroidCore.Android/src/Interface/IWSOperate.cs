using SuperSocket.ClientEngine;

namespace calriVio.AndroidCore.Android.Interface
{
    /// <summary>
    /// WebScoker 操作接口
    /// </summary>
    public interface IWSOperate
    {
        /// <summary>
        /// 必须配合手机Client上的WebSocket 服务
        /// </summary>
        void TryConnect(int waitTime = 5000);
        /// <summary>
        /// 判断Websocket是否已经连接
        /// </summary>
        /// <returns></returns>
        bool IsConnected();
        /// <summary>
        /// 判断连接的设备是否在同一局域网中
        /// </summary>
        /// <param name="ips"></param>
        /// <returns></returns>
        int IsSameNet(string ips);
        /// <summary>
        /// Websocket主动断开
        /// </summary>
        void DisConnected();
        /// <summary>
        /// 获取当前操作Websocket的对方终端 IP Address Port
        /// </summary>
        /// <returns></returns>
        string GetWebSocketIPAddressPort();
    }
}
