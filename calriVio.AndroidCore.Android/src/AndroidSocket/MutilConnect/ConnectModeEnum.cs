/*
 * Names the two ways to reach a phone: USB cable or Wi-Fi.
 */
namespace calriVio.AndroidCore.Android.AndroidSocket.MutilConnect
{
    public enum ConnectModeEnum
    {
        Usb,
        Wifi
    }
}
