/*
 * Names the levels of device file system access a caller can choose.
 */
namespace calriVio.Core.AppleFileSystem
{
    public enum FileSystemAccess
    {
        All,
        Standard,
        RootIfAvailable,
    }
}
