/*
 * Selects an APK kind; CheckIfAppInstalled passes FtpServiceAPK to ApkHelper.
 */
namespace calriVio.Core.AndroidSupport.ApkTool
{
    public enum ApkEnum
    {
        FtpServiceAPK = 0,
        AndroidAPK = 1
    }
}
