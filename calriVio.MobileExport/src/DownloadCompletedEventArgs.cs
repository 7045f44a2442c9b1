/*
 * Empty payload raised once an export finishes, is skipped, or has nothing to copy.
 */
namespace calriVio.MobileExport
{
    using calriVio.Utilities.PTApplication;

    public class DownloadCompletedEventArgs
    {
    }
}
