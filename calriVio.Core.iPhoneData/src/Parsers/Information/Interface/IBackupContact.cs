/*
 * Contact contract for backups, adding a database path and an image data path to the QueryContacts
 * method of IContactBase.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupContact
    public interface IBackupContact : IContactBase
    {
        /// <summary>
        /// Backup Database Path
        /// </summary>
        string databasePath { get; set; }

        /// <summary>
        /// Image Data Path
        /// </summary>
        string ImageDataPath { get; set; }
    }
    #endregion
}
