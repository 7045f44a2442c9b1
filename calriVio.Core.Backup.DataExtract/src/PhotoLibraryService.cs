/*
 * Declares a public class that has no state and only a no-argument constructor.
 */
namespace calriVio.Core.Backup.DataExtract
{
public class PhotoLibraryService
{
    #region Constructor
    public PhotoLibraryService() { }
    #endregion
}
}
