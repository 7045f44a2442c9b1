/*
 * Data holder for one display alarm attached to a calendar event, with its trigger duration and
 * the keys of its owners. Apart from the constructor defaults, every property reads and writes its
 * field directly.
 */
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class DisplayAlarm
    {
        private string _key;
        private string _recordEntityName = "";
        private string _description = "";
        /// <summary>
        /// TriggerDuration is stored as a long and defaults to 0. No conversion or range check
        /// happens here.
        /// </summary>
        private long _triggerDuration;
        private List<string> _owner = new List<string>();

        /// <summary>
        /// Every new alarm starts with the display-alarm entity name and a default description. Key
        /// stays null until assigned, and Owner starts as an empty list.
        /// </summary>
        public DisplayAlarm()
        {
            this.RecordEntityName = "com.apple.calendars.DisplayAlarm";
            this.Description = "Event reminder";
        }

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

        public long TriggerDuration
        {
            get
            {
                return _triggerDuration;
            }
            set
            {
                _triggerDuration = value;
            }
        }

        public List<string> Owner
        {
            get
            {
                return _owner;
            }
            set
            {
                _owner = value;
            }
        }
    }
}
