/*
 * Watches WMI for USB controller-device links being created or deleted, and forwards the raw
 * events through USBInsertEvent and USBRemoveEvent, whose argument type fits DeviceInsert.Watcher
 * and DeviceRemove.Watcher. RegisterWatcher must succeed before setDevice or getDeviceConnect are
 * called, since only it creates DeviceConnectTypeDic, a per-serial record of connection state.
 * Until then that dictionary is null.
 */
using System;
using System.Collections.Generic;
using System.Management;
using calriVio.DeviceInfrastructure.Enums;

namespace Core.AndroidConnect.USB.UsbWatcher
{
    public class UsbWatcherService
    {
        public Dictionary<string, bool> DeviceConnectTypeDic;

        public event Action<EventArrivedEventArgs> USBInsertEvent;

        public event Action<EventArrivedEventArgs> USBRemoveEvent;

        public event Action<DeviceConnectFailedEnum> MonitorErrorEvent;
        private ManagementEventWatcher _insertWatcher;
        private ManagementEventWatcher _removeWatcher;

        public bool RegisterWatcher()
        {
            bool result = false;
            try
            {
                // The WITHIN clause makes WMI poll every 2 seconds, so events can arrive up to
                // about 2 seconds after the change.
                TimeSpan withinInterval = new TimeSpan(0, 0, 2);
                var scope = new ManagementScope(@"root\CIMV2");
                scope.Options.EnablePrivileges = true;
                WqlEventQuery insertQuery = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                _insertWatcher = new ManagementEventWatcher(scope, insertQuery);
                _insertWatcher.EventArrived += _insertWatcher_EventArrived;
                _insertWatcher.Start();
                WqlEventQuery removeQuery = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                _removeWatcher = new ManagementEventWatcher(scope, removeQuery);
                _removeWatcher.EventArrived += _removeWatcher_EventArrived;
                _removeWatcher.Start();
                // Created only after both watchers have started, and replaced on every successful
                // call, which drops earlier entries.
                DeviceConnectTypeDic = new Dictionary<string, bool>();
                result = true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError(ex.Message);
                // Stops whichever watcher was started; the null-conditional skips one not yet
                // created. The method then returns false.
                _insertWatcher?.Stop();
                _removeWatcher?.Stop();
                MonitorErrorEvent?.Invoke(DeviceConnectFailedEnum.UsbWatcherError);
            }
            return result;
        }

        /// <summary>
        /// Inserts or overwrites the flag for a serial number.
        /// </summary>
        public void setDevice(string serialNumber, bool connect)
        {
            if (DeviceConnectTypeDic.ContainsKey(serialNumber))
                DeviceConnectTypeDic[serialNumber] = connect;
            else
                DeviceConnectTypeDic.Add(serialNumber, connect);
        }

        /// <summary>
        /// Unknown serial numbers read as not connected.
        /// </summary>
        public bool getDeviceConnect(string serialNumber)
        {
            if (DeviceConnectTypeDic.ContainsKey(serialNumber))
                return DeviceConnectTypeDic[serialNumber];
            return false;
        }


        /// <summary>
        /// Called on a WMI thread, so USBRemoveEvent subscribers run off the UI thread.
        /// </summary>
        private void _removeWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            USBRemoveEvent?.Invoke(e);
        }

        private void _insertWatcher_EventArrived(object sender, EventArrivedEventArgs e)
        {
            USBInsertEvent?.Invoke(e);
        }
    }
}
