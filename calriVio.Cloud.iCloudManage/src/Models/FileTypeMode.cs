/*
 * File entry kinds: symbolic link, regular file, directory.
 */
namespace calriVio.Core.iCloudManage.Models
{
    /// <summary>
    /// 文件类型
    /// </summary>
    public enum FileTypeMode
    {
        SymbolicLink,
        RegularFile,
        RegularDirectory
    }
}
