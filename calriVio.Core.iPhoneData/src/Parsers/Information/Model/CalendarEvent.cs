/*
 * Data holder for one calendar event. It holds text fields, the keys of the calendars it belongs
 * to, its display alarms and an optional recurrence. No member carries logic: every property reads
 * and writes its backing field or auto-property directly, so nothing keeps related values, such as
 * the DateTime and numeric times, in step.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class CalendarEvent
    {
        #region fields
        // key of the calendar
        private string _key = "";

        // Summary of the event
        private string _summary = "";

        // Display alarm of the event
        private List<DisplayAlarm> _alarms = new List<DisplayAlarm>();

        /// <summary>
        /// Null until a recurrence is assigned, unlike the alarm and calendar lists, which start
        /// empty. Code that reads Recurrence therefore has to handle null.
        /// </summary>
        private Recurrent _recurrent = null;

        // Entity name of the event
        private string _recordEntityName = "";

        // Date of the exception dates
        private DateTime _exceptionDates;

        // Calendar of the event
        private List<string> _calendarBelong = new List<string>();

        // Frequency of repeating
        private string _frequency = "";

        // Weather this is a whole day event
        private bool _allDay;

        // Weather this event is a reminder
        private bool _isReminder;

        // Location of the event
        private string _location = "";

        // Time of event strated
        private DateTime _timeStarted;

        // Time of event ended
        private DateTime _timeEnded;

        /// <summary>
        /// Numeric start and end values kept alongside the DateTime fields. Nothing here converts
        /// between them, so TimeStarted, StartTime and TimeStarted_UTC are each set on their own,
        /// and the same holds for the end values.
        /// </summary>
        private double _startTime;
        private double _endTime;

        // Description of the term
        private string _description = "";

        // Domain key of Calendar
        private string _domainKey = "";

        // Url of the event
        private string _url = "";

        #endregion

        #region properties
        public string Key
        {
            get
            {
                return _key;
            }
            set
            {
                _key = value;
            }
        }

        public string Summary
        {
            get
            {
                return _summary;
            }
            set
            {
                _summary = value;
            }
        }

        /// <summary>
        /// Starts as an empty list, so reading it returns null only if the setter was given null.
        /// </summary>
        public List<DisplayAlarm> Alarms
        {
            get
            {
                return _alarms;
            }
            set
            {
                _alarms = value;
            }
        }
        public Recurrent Recurrence
        {
            get
            {
                return _recurrent;
            }
            set
            {
                _recurrent = value;
            }
        }

        public string RecordEntityName
        {
            get
            {
                return _recordEntityName;
            }
            set
            {
                _recordEntityName = value;
            }
        }

        /// <summary>
        /// Holds a single DateTime value, which is DateTime.MinValue until it is set.
        /// </summary>
        public DateTime ExceptionDates
        {
            get
            {
                return _exceptionDates;
            }
            set
            {
                _exceptionDates = value;
            }
        }

        /// <summary>
        /// Starts as an empty list of calendar keys, so reading it returns null only if the setter
        /// was given null.
        /// </summary>
        public List<string> CalendarBelong
        {
            get
            {
                return _calendarBelong;
            }
            set
            {
                _calendarBelong = value;
            }
        }

        /// <summary>
        /// An event-level frequency string, stored separately from Recurrence.Frequency. Nothing
        /// here links the two.
        /// </summary>
        public string Frequency
        {
            get
            {
                return _frequency;
            }
            set
            {
                _frequency = value;
            }
        }

        public bool AllDay
        {
            get
            {
                return _allDay;
            }
            set
            {
                _allDay = value;
            }
        }
        public bool IsReminder
        {
            get
            {
                return _isReminder;
            }
            set
            {
                _isReminder = value;
            }
        }

        public string Location
        {
            get
            {
                return _location;
            }
            set
            {
                _location = value;
            }
        }

        public DateTime TimeStarted
        {
            get
            {
                return _timeStarted;
            }
            set
            {
                _timeStarted = value;
            }
        }

        public DateTime TimeEnded
        {
            get
            {
                return _timeEnded;
            }
            set
            {
                _timeEnded = value;
            }
        }

        public double StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        public double EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }

        public string Url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }

        public string DomainKey
        {
            get
            {
                return _domainKey;
            }
            set
            {
                _domainKey = value;
            }
        }

        /// <summary>
        /// Auto-property independent of TimeStarted. Its DateTime.Kind is whatever the caller
        /// assigns, since nothing here converts it.
        /// </summary>
        public DateTime TimeStarted_UTC
        {
            get;
            set;
        }

        public DateTime TimeEnded_UTC
        {
            get;
            set;
        }
        #endregion
    }
}
