/*
 * Safari history contract for backups, adding a database path to QuerySafariHistory, whose
 * fromDababase flag is passed on each call.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupSafariHistory
    public interface IBackupSafariHistory : ISafariHistoryBase
    {
        /// <summary>
        /// Backup Database Path
        /// </summary>
        string databasePath { get; set; }
    }
    #endregion
}
