/*
 * Holder of the device's diagnostic readings (see IPodInfo's value kinds); the device object keeps
 * one for its callers.
 */
namespace calriVio.Core.iPhoneData.Parsers.DeviceTools
{
    public class DeviceInfoTools
    {
    }
}
