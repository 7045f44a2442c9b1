/*
 * Which device database ExtractDeviceDBFiles copies to the PC.
 */
namespace calriVio.Core.iPhoneData.Util
{
    public enum ExtractType
    {
        MediaLibrary,
        Books,
        PhotoData,
        iTunesCDB
    }
}
