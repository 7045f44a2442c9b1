using System.IO;

namespace calriVio.Utilities.Disk
{
    public static class DiskTool
    {
        /// <summary>
        /// Free and total space and readiness of the drive with the given root, e.g. "C:\".
        /// </summary>
        public static DriveInfo GetHardDiskInfo(string driveRoot)
        {
            return new DriveInfo(driveRoot);
        }
    }
}
