/*
 * Connection kind of a device: USB, WiFi or ERROR, numbered 0 to 2.
 */
namespace calriVio.Core.AndroidSupport.Model
{
    public enum DeviceConnectEnum
    {
        USB = 0,
        WiFi = 1,
        ERROR = 2
    }
}
