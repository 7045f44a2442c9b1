/*
 * Identifies a device's platform; iOS is first, so it is the default value.
 */
namespace calriVio.MsgModel
{
    public enum DeviceType
    {
        iOS, Android
    }
}
