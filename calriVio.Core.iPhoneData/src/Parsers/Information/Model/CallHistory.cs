/*
 * Data holder for one call-history record: row id, number, time value, duration, flags, contact
 * id, caller name and a deleted flag. Every property reads and writes its field directly, so all
 * conversion and decoding is left to the code that fills or reads the model.
 */
using System;

namespace calriVio.Core.iPhoneData.Parsers.Information.Model
{
    /// <summary>
    /// The model of call histroy
    /// </summary>
    public class CallHistory
    {
        #region fields
        /// <summary>
        /// rowID of recored in database of device
        /// </summary>
        private int _rowID;

        /// <summary>
        /// address --- telephone number
        /// </summary>
        private string _address = "";

        /// <summary>
        /// date of the call
        /// </summary>
        private double _date;

        /// <summary>
        /// duration of the call
        /// </summary>
        private int _duration;

        /// <summary>
        /// type of the call
        /// </summary>
        private int _flags;

        /// <summary>
        /// ContacdID
        /// </summary>
        private int _contactID = -1;

        /// <summary>
        ///  Name of the caller
        /// </summary>
        private string _name = "";

        /// <summary>
        /// Defaults to false and is only changed through the IsDeletedData setter.
        /// </summary>
        private bool _isDeletedData;
        #endregion

        #region properties
        public int RowID
        {
            get
            {
                return _rowID;
            }
            set
            {
                _rowID = value;
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
            }
        }

        /// <summary>
        /// Date is a raw double. It is never converted to DateTime here, so its unit and starting
        /// point depend on the code that fills it.
        /// </summary>
        public double Date
        {
            get
            {
                return _date;
            }
            set
            {
                _date = value;
            }
        }

        public int Duration
        {
            get
            {
                return _duration;
            }
            set
            {
                _duration = value;
            }
        }

        /// <summary>
        /// Raw integer flags, stored as given without decoding.
        /// </summary>
        public int Flags
        {
            get
            {
                return _flags;
            }
            set
            {
                _flags = value;
            }
        }

        /// <summary>
        /// Defaults to -1 rather than 0, so a record with no contact assigned differs from one
        /// whose contact id is 0.
        /// </summary>
        public int ContactID
        {
            get
            {
                return _contactID;
            }
            set
            {
                _contactID = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public bool IsDeletedData
        {
            get
            {
                return _isDeletedData;
            }
            set
            {
                _isDeletedData = value;
            }
        }
        #endregion
    }
}
