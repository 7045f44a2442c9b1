/*
 * A bookmark reader over a backup, adding the database path to the base query contract.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupBookmark iOS7
    public interface IBackupBookmark : IBookmarkBase
    {
        string databasePath { get; set; }
    }
    #endregion
}
