/*
 * Pairs a device serial number with its DeviceStatus value.
 */
namespace calriVio.AndroidCore.Android.Model
{
    public class AdbConnectDeviceModel
    {
        public string SerialNumber { get; set; }

        public DeviceStatus Status { get; set; }
    }
}
