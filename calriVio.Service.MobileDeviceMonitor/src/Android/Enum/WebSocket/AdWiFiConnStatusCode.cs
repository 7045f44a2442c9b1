namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.WebSocket
{
    /// <summary>
    /// 与设备的通讯状态码
    /// </summary>
    public enum AdWifiConnStatusCode
    {
        #region 握手

        /// <summary>
        /// Handshake codes count up from 800, so ADBHandshake is 801, ReWIFIHandshake 802 and
        /// ReADBHandshake 803.
        /// </summary>
        WIFIHandshake = 800,
        ADBHandshake,
        ReWIFIHandshake,
        ReADBHandshake,

        #endregion

        /// <summary>
        /// 保持连接
        /// </summary>
        KeepAlive = 1,

        /// <summary>
        /// 断开连接
        /// </summary>
        Disconnect = 300,

        /// <summary>
        /// 连接异常
        /// </summary>
        ConnError = -1,

        WIFIConnecting = 222,

        /// <summary>
        /// App and screen codes count up from 900 to ScreenShut at 903; Unknown is pinned at 904,
        /// so adding a member before it would collide.
        /// </summary>
        AppFG = 900, //应用在前台运行
        AppBG,       //应用在后台运行
        ScreenLighten,
        ScreenShut,
        Unknown = 904,

        /// <summary>
        /// QR code pairing states that AppTrans.Module.Base's DeviceModuleBase names; they follow Unknown.
        /// </summary>
        ADQRCodeNotOK,
        ADQRWaitToConfirm,
        ADQRScanTimeout,
        ADQRScanOK,
    }
}
