/*
 * AdbHelper.createDevice maps adb's device, offline and unauthorized words to these values; any
 * other word becomes Unknow.
 */
namespace calriVio.Core.AndroidSupport.Model
{
    public enum DeviceStatus
    {
        Online = 0,
        Offline = 1,
        Unauthorized = 2,
        Unknow = 3
    }
}
