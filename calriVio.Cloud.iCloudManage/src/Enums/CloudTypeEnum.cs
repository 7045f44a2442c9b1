/*
 * Names the two cloud services supported: iCloud and Google.
 */
namespace calriVio.Core.iCloudManage.Enums
{
    public enum CloudTypeEnum
    {
        iCloud,
        Google
    }
}
