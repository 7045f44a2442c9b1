/*
 * Common calendar query contract extended by both the backup and the service calendar interfaces,
 * so callers can query either source the same way.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region Calendar
    public interface ICalendarBase
    {
        /// <summary>
        /// Query calendar record from device
        /// </summary>
        /// <returns>List<CalendarEvent></returns>
        List<CalendarEvent> QueryCalendar();
    }
    #endregion
}
