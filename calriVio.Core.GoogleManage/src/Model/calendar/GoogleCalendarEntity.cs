/*
 * A calendar of the account with its events, as the calendar API's JSON gives them. The property
 * names are the JSON keys, which is how the deserializer fills them.
 */
using System.Collections.Generic;

namespace calriVio.Core.GoogleManage.Model.calendar
{
    public class GoogleCalendarEntity
    {
        /// <summary>
        /// The calendar's events; null when they could not be read.
        /// </summary>
        public GoogleCalendarEvent GoogleCalendarEvent { get; set; }
    }

    /// <summary>
    /// One page of a calendar's events, or all of them once GoogleCalendar has joined the pages.
    /// </summary>
    public class GoogleCalendarEvent
    {
        public List<EventItemsItem> items { get; set; }
        public string nextPageToken { get; set; }
    }

    public class EventItemsItem
    {
        public string summary { get; set; }
        public string description { get; set; }
        public string location { get; set; }
        public Organizer organizer { get; set; }
        public EventDateTime start { get; set; }
        public EventDateTime end { get; set; }
    }

    public class Organizer
    {
        public string email { get; set; }
    }

    /// <summary>
    /// dateTime is an RFC 3339 time, e.g. "2020-01-02T10:00:00+08:00"; an all-day event has none
    /// and gives only its date, e.g. "2020-01-02".
    /// </summary>
    public class EventDateTime
    {
        public string dateTime { get; set; }
        public string date { get; set; }
    }

    /// <summary>
    /// One page of the account's calendar list.
    /// </summary>
    public class CalendarListData
    {
        public List<CalendarListItem> items { get; set; }
        public string nextPageToken { get; set; }
    }

    public class CalendarListItem
    {
        public string id { get; set; }
    }
}
