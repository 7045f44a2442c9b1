/*
 * Calendar contract for a live device service. It extends the base query with insert, modify,
 * delete, delete-all, count and key queries. It holds the device in devicePod and exposes the
 * service object as a plain object. The write methods report success as a bool, and open and close
 * methods for the service form a pair alongside them.
 */
using System.Collections.Generic;
using calriVio.Core.iPhoneData.Parsers.Information.Model;

namespace calriVio.Core.iPhoneData.Parsers.Information.Interface
{
    #region IServiceCalendar
    /// <summary>
    /// ModifyCalendars takes a second list, AllCalendars, beside the events to change, so a caller
    /// passes the full set it holds.
    /// </summary>
    public interface IServiceCalendar : ICalendarBase
    {
        /// <summary>
        /// Get calendar service object
        /// </summary>
        /// <returns>calendar service object</returns>
        object getCalendarObject();

        /// <summary>
        /// iPhone device info
        /// </summary>
        IPod devicePod { get; set; }

        /// <summary>
        /// Check is this function valid on device
        /// </summary>
        bool CheckCalendarValid();

        /// <summary>
        /// Insert calendar to device
        /// </summary>
        /// <param name="calendars">calendar list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        bool InsertCalendars(List<CalendarEvent> calendars);

        /// <summary>
        /// Modify calendar to device
        /// </summary>
        /// <param name="calendars">calendar list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        bool ModifyCalendars(List<CalendarEvent> calendars, List<CalendarEvent> AllCalendars);

        /// <summary>
        /// Delete calendar to device
        /// </summary>
        /// <param name="calendars">calendar list</param>
        /// <returns>true: finished      false: Operate failed</returns>
        bool DeleteCalendars(List<CalendarEvent> calendars);

        /// <summary>
        /// Delete calendar to device
        /// </summary>
        /// <returns></returns>
        bool DeleteAllCalendars();


        /// <summary>
        /// Query calendar count from device
        /// </summary>
        /// <returns>count</returns>
        int QueryCalendarsCount();

        /// <summary>
        /// Open calendars ios7 service   打开calendars ios7的服务
        /// </summary>
        /// <returns></returns>
        bool OpenCalendarService();

        /// <summary>
        /// Close calendars ios7 service  关闭calendars ios7的服务
        /// </summary>
        void CloseCalendarService();

        /// <summary>
        /// Returns only a bool; any keys it queries are not handed back through this signature.
        /// </summary>
        bool QueryCalendarKeys();
    }
    #endregion
}
