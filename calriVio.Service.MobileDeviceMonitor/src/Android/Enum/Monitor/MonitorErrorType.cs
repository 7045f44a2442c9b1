/*
 * Monitoring error codes, grouped as Apk or USB, passed to IMonitorEvent.MonitorErrorEvent.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor
{
    public enum MonitorErrorType
    {
        //Apk
        Apk_NotAvailable,
        Apk_NotExists,
        Apk_NotMatch,
        Apk_GetInfoFailed,

        //USB
        USB_RegistConnectionFailed,
    }
}
