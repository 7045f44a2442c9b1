/*
 * Data holder for an event's repeat rule: frequency, interval, end date and owner keys. All of
 * these are read and written directly, with no validation.
 */
using System;
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class Recurrent
    {
        #region fields
        /// <summary>
        /// Unlike the other models, the string fields here start as null rather than empty, and
        /// Until starts at DateTime.MinValue. An unset rule therefore looks the same as one whose
        /// end value is MinValue.
        /// </summary>
        private string _key;
        private string _frequency;
        /// <summary>
        /// Interval defaults to 0, and nothing here rejects zero or negative values.
        /// </summary>
        private long _interval;
        private string _recordEntityName;
        private DateTime _until;
        /// <summary>
        /// Owner is the only field given an initial value, an empty list of keys.
        /// </summary>
        private List<string> _owner = new List<string>();
        #endregion

        #region methods
        public Recurrent()
        {

        }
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

        public long Interval
        {
            get
            {
                return _interval;
            }
            set
            {
                _interval = value;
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

        public DateTime Until
        {
            get
            {
                return _until;
            }
            set
            {
                _until = value;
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
        #endregion
    }

}
