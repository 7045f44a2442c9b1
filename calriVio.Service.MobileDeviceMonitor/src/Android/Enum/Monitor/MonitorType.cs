/*
 * Three monitoring modes; QRCode has no counterpart in ConnectedType.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Monitor
{
    public enum MonitorType
    {
        USB,
        WiFi,
        QRCode,
    }
}
