/*
 * States how a device is connected: USB, Wi-Fi, or an error state.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public enum DeviceConnectEnum
    {
        USB,
        WiFi,
        ERROR,
    }
}
