/*
 * Calendar contract for backups: QueryCalendar from the base, plus settable database path and iOS
 * version strings for the implementation.
 */
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IBackupCalendar
    public interface IBackupCalendar : ICalendarBase
    {
        /// <summary>
        /// Backup Database Path
        /// </summary>
        string databasePath { get; set; }

        /// <summary>
        /// iOS version
        /// </summary>
        string iosVersion { get; set; }
    }
    #endregion
}
