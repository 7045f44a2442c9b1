/*
 * Delegate whose ref flag lets a handler set RunHelperExe for the raiser to read back.
 */
namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    public delegate void NeedCreateXMLEventHandler(ref bool RunHelperExe);
}
