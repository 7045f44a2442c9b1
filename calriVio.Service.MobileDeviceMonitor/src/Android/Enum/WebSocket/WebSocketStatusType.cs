namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.WebSocket
{
    /// <summary>
    /// NotSet is the zero default, so a socket that never reported reads as neither connected nor
    /// disconnected.
    /// </summary>
    public enum WebSocketStatusType
    {
        /// <summary>
        /// 默认
        /// </summary>
        NotSet,

        /// <summary>
        /// 连接成功
        /// </summary>
        Connected,
        /// <summary>
        /// 断开连接
        /// </summary>
        Disconnection,
        /// <summary>
        /// 断开连接-有异常
        /// </summary>
        DisconnectionWidthError
    }
}
