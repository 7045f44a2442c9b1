namespace calriVio.AndroidCore.Android.Model
{
    /// <summary>
    /// Parameter of a Wi-Fi disconnect report: the link went down with the USB side (the other
    /// monitor, calriVio.Service.MobileDeviceMonitor, passes the same 101).
    /// </summary>
    public enum UsbAndroidStatusCode
    {
        USBConnectDisconnectCode = 101
    }

    /// <summary>
    /// IWSOperate.IsSameNet's answer: the phone answers a ping on this network, or the link must
    /// be checked.
    /// </summary>
    public enum EnumWifiConnect
    {
        ARC_CheckLinkage = 0,
        ARC_Success = 1
    }
}
