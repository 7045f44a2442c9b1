/*
 * Delegate type for file copy progress, carrying the total length and the transferred byte counts.
 */
namespace calriVio.Core.iPhoneData.IPodDevice.FileSystems
{
    public delegate void FileCopyProgressHandler(long fileLength, long bytesTransferred, int byteCopy);
}
