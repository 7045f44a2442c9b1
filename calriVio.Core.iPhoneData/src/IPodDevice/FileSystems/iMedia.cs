using calriVio.Core.iPhoneData.Parsers.DeviceTools;

namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
}
