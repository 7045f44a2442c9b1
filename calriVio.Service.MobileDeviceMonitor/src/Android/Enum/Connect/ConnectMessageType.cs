/*
 * Progress steps of an Android connection, passed with the ConnectModel to
 * DeviceConnectingMessageEvent.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect
{
    public enum ConnectMessageType
    {
        InstallingApk,
        StartupApp,
        Radar_Allow,

        /// <summary>
        /// 安装ADB驱动
        /// </summary>
        InstallADBDriver,
        InstallADBDriverSuccessfully
    }
}
