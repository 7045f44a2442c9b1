/*
 * Connection channels USB, WiFi and Radar; ConnectedType lacks Radar.
 */
namespace calriVio.Service.MobileDeviceMonitor.Services.Android.Enum.Connect
{
    public enum ConnectedByType
    {
        USB,
        WiFi,
        Radar,
    }
}
