/*
 * Device file open modes; their order sets the values 0 to 3.
 */
namespace calriVio.Core.AppleFileSystem
{
    public enum OpenMode
    {
        None,
        Read,
        ReadWrite,
        WriteNew,
    }
}
