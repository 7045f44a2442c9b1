/*
 * Holds what the device services share: the device number given at construction, a SuccessCount
 * written by inserts, and two events. Subclasses raise these events through internal helpers when
 * the iCloud check blocks work or a service fails to open.
 */
using System;

namespace PhoneTrans.Query.iOS.Data.Device.ByService
{
    public abstract class ServiceBase
    {
        public string _deviceNumber;
        public abstract void IsOpeniCloud(string deviceNumber, Action callBack);
        public abstract bool IsOpeniCloud(string deviceNumber);
        public abstract void Stop();
        /// <summary>
        /// Declared as a double, though the services only assign list counts to it.
        /// </summary>
        public double SuccessCount { get; set; }
        public event Action<string, Enums.DeviceData.MenuItemCategory> iCloudOpenedEvent;
        public event Action<string, Enums.DeviceData.MenuItemCategory> QueryDataFailedEvent;

        public ServiceBase(string deviceNumber)
        {
            _deviceNumber = deviceNumber;
        }
        /// <summary>
        /// Both helpers first trace the device number and the concrete type, then raise the event
        /// only if a handler is attached.
        /// </summary>
        internal void OniCloudOpenedEvent(string number, Enums.DeviceData.MenuItemCategory menuItem)
        {
            System.Diagnostics.Trace.TraceInformation("<"+number+"> of <"+this.GetType().FullName+">'s icloud is opened");
            if (iCloudOpenedEvent != null) { iCloudOpenedEvent(number, menuItem); }
        }
        internal void OnQueryDataFailedEvent(string number, Enums.DeviceData.MenuItemCategory menuItem)
        {
            System.Diagnostics.Trace.TraceInformation("<"+number+"> of <"+this.GetType().FullName+">'s service open failed");
            if (QueryDataFailedEvent != null) { this.QueryDataFailedEvent(number, menuItem); }
        }
    }
}
