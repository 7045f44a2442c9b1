/*
 * Two-member counterpart of ConnectedByType: USB and WiFi, without Radar.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect
{
    public enum ConnectedType
    {
        USB, WiFi
    }
}
