/*
 * Names the two connection modes, Usb as 0 and Wifi as 1.
 */
namespace calriVio.Core.AndroidSupport.AndroidSocket.MutilConnect
{
    public enum ConnectModeEnum
    {
        Usb = 0,
        Wifi = 1
    }
}
