/*
 * Plain struct of five public string fields describing a USB controller device, including its
 * VPId.
 */
namespace calriVio.Core.AndroidSupport
{
    public struct USBControllerDevice
    {
        public string Description;
        public string Service;
        public string Name;
        public string VPId;
        public string DeviceId;
    }
}
