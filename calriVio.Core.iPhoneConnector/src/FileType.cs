/*
 * The kind of an item in the phone's file system, as IPhoneFileInfo.Type carries it: a file
 * (Blob) or a folder (Directory), the two kinds its readers tell apart.
 */
namespace calriVio.Core.iPhoneConnector
{
    public enum FileType
    {
        Blob,
        Directory
    }
}
