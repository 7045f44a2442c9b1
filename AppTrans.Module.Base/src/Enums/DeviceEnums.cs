/*
 * Enumerations for device platform, connection state, restore mode, transfer direction and
 * WhatsApp migration steps.
 */
namespace AppTrans.Module.Base.Enums
{
    public enum DeviceType
    {
        Apple,
        Android
    }

    /// <summary>
    /// Zero is unknown, positive values name connection kinds, and negative values name problem
    /// states.
    /// </summary>
    public enum UI_ConnectMode
    {
        UNKNOWN = 0,
        USB = 1,
        WIFI = 2,
        USB_Install_Driver = 3,
        Connected_iOS_Driver = 4,
        USB_None_Debug = -1,
        USB_None_Driver = -2,
        None_Open_Power = -3,
        DisconnectedDevice = -4,
        DisabledDevice = -5,
        NotTrustediOSDevice = -6,
        RepeatConnectedDevice = -7,
        USBConnectedADBDisconnected = -8,
        NotDaemonOfAndroid = -9,
        NotUnauthorizedOfAndroid = -10,
    }

    public enum UI_RestoreMode
    {
        Recovery = 1,
        DFU = 2
    }

    /// <summary>
    /// Values are numbered explicitly, so each keeps its number if members are reordered.
    /// </summary>
    public enum SourceToTargerType
    {
        IOSToIOS = 0,
        IOSToAndroid = 1,
        AndroidToAndroid = 2,
        AndroidToIOS = 3,
    }

    public enum WhatsAppStepMode
    {
        BACKUP=0,
        INSTALL_ENHANCED=1,
        OPEN_PERMISSION=2,
        SIGN_RESTORE=3,
        INSTALL_OFFCIAL=4,
        UNINSTALL_ENHANCED = 5,
    }

}
