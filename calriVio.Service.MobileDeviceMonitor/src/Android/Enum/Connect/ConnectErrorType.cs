namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect
{
    /// <summary>
    /// Reason a connection attempt did not succeed. NotSet is the zero default, so an unassigned
    /// value reads as no error; new members keep their numbering only if appended at the end.
    /// </summary>
    public enum ConnectErrorType
    {
        /// <summary>
        /// 默认
        /// </summary>
        NotSet,

        /// <summary>
        /// 没有可用ADB驱动
        /// </summary>
        NoADBDriver,

        /// <summary>
        /// 不存在
        /// </summary>
        NotExists,

        /// <summary>
        /// 未开启USB调试
        /// </summary>
        OpenUSBDebug,

        /// <summary>
        /// 未安装Apk
        /// </summary>
        UninstallAPK,

        /// <summary>
        /// Apk安装失败
        /// </summary>
        InstallAPKFailed,

        /// <summary>
        /// 安装Apk，可能被用户或者软件拒绝，导致安装失败
        /// </summary>
        InstallAPKAfterRefuse,

        /// <summary>
        /// 因位置错误安装Apk错误
        /// </summary>
        InstallAPKFailedWidthUnknownError,

        /// <summary>
        /// 启动App失败
        /// </summary>
        StartupAppFailed,

        /// <summary>
        /// WiFi – 不是同一局域网
        /// </summary>
        WiFi_NotSameLAN,

        /// <summary>
        /// WiFi – 二维码无效
        /// </summary>
        WiFi_QRCodeInvalid,

        /// <summary>
        /// 已通过WiFi连接
        /// </summary>
        AlreadyConnectedWidthWiFi,

        /// <summary>
        /// 已通过USB连接
        /// </summary>
        AlreadyConnectedWidthUSB,

        /// <summary>
        /// Radar –连接被拒绝
        /// </summary>
        Radar_ConnectRefused,
        /// <summary>
        /// Sits between members with no explicit values, so inserting anything above it shifts its
        /// number and every one after it.
        /// </summary>
        NotRunningInTheForeground,

        /// <summary>
        /// USB未授权连接
        /// </summary>
        USBUnauthorized,

        /// <summary>
        /// 手机ADB驱动安装失败
        /// </summary>
        InstallADBDriverFailed,

        /// <summary>
        /// WiFi – 连接未完成
        /// </summary>
        ConnectTimeOut,

        /// <summary>
        /// WiFi – 二维码已过期
        /// </summary>
        ScanCodeExpired,

        /// <summary>
        /// USB – the phone does not trust this computer (AppTrans.Module.Base's DeviceModuleBase opens the trust guide for it)
        /// </summary>
        NotTrustUsb,
    }
}
