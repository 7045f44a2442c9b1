/*
 * Holds one entry of an adb devices listing. AdbHelper.createDevice fills the trimmed SerialNumber
 * and the Status, while Mode is not set there and keeps its default, USB.
 */
namespace calriVio.Core.AndroidSupport.Model
{
    public class AdbConnectDeviceModel
    {
        private string serialNumber;
        /// <summary>
        /// 设备唯一编号
        /// </summary>
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }

        private DeviceStatus status;
        /// <summary>
        /// 设备连接状态
        /// </summary>
        public DeviceStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public DeviceConnectEnum Mode { get; set; }
    }
}
