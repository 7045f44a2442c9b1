namespace calriVio.DeviceInfrastructure.Enums
{
    /// <summary>
    /// Why a phone could not be connected, or why a device monitor could not start. The device
    /// monitors raise it; the shell picks the guide it shows from it.
    /// </summary>
    public enum DeviceConnectFailedEnum
    {
        //监控无法启动: adb 不存在或不可用, USB 监听失败
        AdbNotExit,
        OtherDebug,
        UsbWatcherError,

        //adb 连接 Android
        WINDOWS_DRIVER_INCOMPLETE,
        DRIVER_INSTALLED_NO_ADB,
        USB_DEBUGGING_UNAUTHORIZED,
        ADB_OFFLINE,
        APP_NOT_EXIST,
        INSTALL_APP_FAILED,
        APP_STARTED_NO_RESPONSE,

        //Android 连接向导
        IOS_NEED_USB_DEBUG,
        ANDROID_CANT_GET_MTP,
        ANDROID_ERROR_TIMEOUT,
        ANDROID_ERROR_NO_INTERFACE,
        ANDROID_ERROR_DESCRIPTOR,
        ANDROID_ERROR_INTERFACEERROR,
        Android_ERROR_DriveError,
        ANDROID_ERROR_NO_AUTHORIZE,

        //已连接的设备数
        TOOL_CONNECT_TWO_DEVICE,
        TOOL_CONNECT_THREE_DEVICE,
        TOOL_CONNECT_FOUR_DEVICE,
        TOOL_CONNECT_FIVE_DEVICE,
        TOOL_CONNECT_SIX_DEVICE,
        TOOL_CONNECT_SEVEN_DEVICE,
        TOOL_CONNECT_EIGHT_DEVICE,

        //iOS: iTunes 版本过高
        NeedLowerVersion,
    }
}
