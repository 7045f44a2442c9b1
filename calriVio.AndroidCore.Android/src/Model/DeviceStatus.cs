/*
 * Device states that createDevice maps from the status words in the adb device listing.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public enum DeviceStatus
    {
        Online,
        Offline,
        Unauthorized,
        Unknow

    }
}
