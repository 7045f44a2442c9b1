/*
 * Registration data holder whose getters normalize two values: OrderID never returns null,
 * AvailableCount never returns a negative number, and Platform starts as "Win". The lists and
 * EndTime are returned as set, so ConnectedList and WaitList stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace PhoneTrans.Shell.Models
{
    class RegistedModel
    {
        private string _platform = "Win";
        public string Platform
        {
            get { return _platform; }
            set { _platform = value; }
        }
        public string Email { get; set; }
        private string _orderId;
        public string OrderID
        {
            get
            {
                // A null order ID is written back as an empty string, so callers can use the
                // result without a null check.
                if (string.IsNullOrEmpty(_orderId))
                {
                    _orderId = "";
                }
                return _orderId;
            }

            set
            {
                _orderId = value;
            }
        }
        public string MachineCode { get; set; }
        public List<string> ConnectedList { get; set; }

        public List<string> WaitList { get; set; }

        private int _availableCount;
        public int AvailableCount
        {
            get
            {
                // Negative counts are clamped and stored: a stored -3 reads as 0 and stays 0
                // afterwards.
                if (_availableCount < 0)
                {
                    _availableCount = 0;
                }
                return _availableCount;
            }
            set
            {
                _availableCount = value;
            }
        }

        public DateTime EndTime { get; set; }
    }
}
