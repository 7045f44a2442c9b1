/*
 * States how a device is connected: USB, Wi-Fi, or an error state; TCP, a phone reached at a TCP
 * port (the device manager checks its permissions without a network check).
 */
namespace calriVio.AndroidCore.Android.Model
{
    public enum DeviceConnectEnum
    {
        USB,
        WiFi,
        ERROR,
        TCP,
    }
}
