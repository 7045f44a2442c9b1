/*
 * Data holder for one calendar domain record: key, name, color components, a read-only value,
 * record entity name and a numeric key index. All members are plain get and set with no logic.
 */
using System.Collections.Generic;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    public class CalendarDomainEvent
    {
        #region fields
        // Key of the calendar domain
        private string _keyID = "";

        // Domain name of the calendar
        private string _domainName = "";
        /// <summary>
        /// Starts as null, unlike the string fields, which start empty. This class does not fix the
        /// element types of the list.
        /// </summary>
        private List<object> _colorComponents;
        /// <summary>
        /// ReadOnly is an int rather than a bool, so any integer is stored as given. It defaults to
        /// 0.
        /// </summary>
        private int _readOnly;

        // Data-saving format of entity name
        private string _recordEntityName = "";
        /// <summary>
        /// KeyIndex defaults to 0 and is never derived from KeyID in this class.
        /// </summary>
        private int keyIndex;
        #endregion

        #region properties
        public string KeyID
        {
            get
            {
                return _keyID;
            }
            set
            {
                _keyID = value;
            }
        }

        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                _domainName = value;
            }
        }

        public List<object> ColorComponents
        {
            get
            {
                return _colorComponents;
            }
            set
            {
                _colorComponents = value;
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

        public int ReadOnly
        {
            get
            {
                return _readOnly;
            }
            set
            {
                _readOnly = value;
            }
        }

        public int KeyIndex
        {
            get
            {
                return keyIndex;
            }
            set
            {
                keyIndex = value;
            }
        }
        #endregion
    }

}
