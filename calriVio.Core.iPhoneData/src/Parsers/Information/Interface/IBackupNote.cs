/*
 * Note contract for backups: both base note queries plus a settable database path.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;
using calriVio.Core.iPhoneData.CommonEnum;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupNote iOS7
    public interface IBackupNote : INoteBase
    {
        string databasePath { get; set; }
    }
    #endregion
}
