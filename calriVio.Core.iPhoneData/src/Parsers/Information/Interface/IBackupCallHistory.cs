/*
 * Call history contract for backups. It adds database and contact data paths, while the iOS
 * version is passed to QueryCallHistory on each call.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupCallHistory
    public interface IBackupCallHistory : ICallHistoryBase
    {
        /// <summary>
        /// Backup Database Path
        /// </summary>
        string databasePath { get; set; }

        /// <summary>
        /// Contact Images Path
        /// </summary>
        string contactDataPath { get; set; }
    }
    #endregion
}
