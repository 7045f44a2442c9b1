/*
 * Chooses which app package ApkHelper checks; CheckIfAppInstalled passes FtpServiceAPK.
 */
namespace calriVio.AndroidCore.Android.ApkTool
{
    public enum ApkEnum
    {
        FtpServiceAPK,
        AndroidAPK,
        adb
    }
}
