/*
 * Wraps two WMI event watchers, one for the creation and one for the deletion of
 * Win32_USBControllerDevice instances. It also parses each event's TargetInstance for the device's
 * VID and PID tokens and its device instance ID. ARDeviceMonitor passes its handlers to
 * AddUSBEventWatcher and then calls these parsers from inside those handlers, which run on WMI
 * callback threads. The watcher fields are the only state, and RemoveUSBEventWatcher stops,
 * disposes and clears them.
 */
using System;
using System.Diagnostics;
using System.Management;
using System.Text.RegularExpressions;
using calriVio.AndroidCore.Android;

namespace calriVio.AndroidCore.Android
{
    public class BaseMonitor
    {
        ManagementEventWatcher insertWatcher = null;
        ManagementEventWatcher removeWatcher = null;
        /// <summary>
        /// Both queries run in root\CIMV2 with privileges enabled, and withinInterval is the WMI
        /// polling interval. A null handler skips that watcher. Any exception stops whichever
        /// watcher had already started and returns false.
        /// </summary>
        public bool AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            try
            {
                ManagementScope Scope;
                Scope = new ManagementScope("root\\CIMV2");
                Scope.Options.EnablePrivileges = true;

                if (usbInsertHandler != null)
                {
                    WqlEventQuery insertQuery = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                    insertWatcher = new ManagementEventWatcher(Scope, insertQuery);
                    insertWatcher.EventArrived += new EventArrivedEventHandler(usbInsertHandler);
                    insertWatcher.Start();
                }

                if (usbRemoveHandler != null)
                {
                    WqlEventQuery removeQuery = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                    removeWatcher = new ManagementEventWatcher(Scope, removeQuery);
                    removeWatcher.EventArrived += new EventArrivedEventHandler(usbRemoveHandler);
                    removeWatcher.Start();

                }
                return true;
            }
            catch (Exception e)
            {
                RemoveUSBEventWatcher();
                Trace.TraceWarning(string.Format("regist usb chang event exception: {0}", e));
                return false;
            }
        }

        /// <summary>
        /// Can be called when no watcher was started, because each one is checked for null before
        /// it is stopped.
        /// </summary>
        public void RemoveUSBEventWatcher()
        {
            if (insertWatcher != null)
            {
                insertWatcher.Stop();
                insertWatcher.Dispose();
                insertWatcher = null;
            }

            if (removeWatcher != null)
            {
                removeWatcher.Stop();
                removeWatcher.Dispose();
                removeWatcher = null;
            }
        }
        #region fun about usb custom

        /// <summary>
        /// 获取设备vid
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        public void getUsbVPid(EventArrivedEventArgs e, ref string vid, ref string pid)
        {
            // Both outputs are cleared first, so an event without TargetInstance leaves them
            // empty. The Dependent property holds an object path whose text contains the device
            // ID, such as Win32_PnPEntity.DeviceID="USB\\VID_12AB&PID_34CD\\SER1". The upper-case
            // patterns pick out "VID_12AB" and "PID_34CD", and scanning stops at the first
            // property that yields a PID.
            vid = "";
            pid = "";
            string usbInfo = e.NewEvent.ClassPath.ClassName;

            bool isHasInstance = false;
            foreach (PropertyData pdc in e.NewEvent.Properties)
            {
                if (pdc.Name.ToLower() == "TargetInstance".ToLower())
                {
                    isHasInstance = true;
                    break;
                }
            }
            if (!isHasInstance)
                return;
            ManagementBaseObject TargetInstance = (ManagementBaseObject)e.NewEvent["TargetInstance"];
            foreach (PropertyData pdc in TargetInstance.Properties)
            {
                if (pdc.Name.ToLower() == "DeviceID".ToLower() || pdc.Name.ToLower() == "Dependent".ToLower())
                {
                    string usbDevID = pdc.Value.ToString();
                    if (string.IsNullOrEmpty(usbDevID))
                        break;
                    Match m = Regex.Match(usbDevID, @"VID_[0-9|A-F]{4}");
                    if (m.Success)
                    {
                        vid = m.Value;
                    }
                    Match pidMatch = Regex.Match(usbDevID, @"PID_[0-9|A-F]{4}");
                    if (pidMatch.Success)
                    {
                        pid = pidMatch.Value;
                        break;
                    }
                }
            }
        }
        public string getUsbDeviceID(EventArrivedEventArgs e)
        {
            string usbInfo = e.NewEvent.ClassPath.ClassName;
            string deviceID = "";
            bool isHasInstance = false;
            foreach (PropertyData pdc in e.NewEvent.Properties)
            {
                if (pdc.Name.ToLower() == "TargetInstance".ToLower())
                {
                    isHasInstance = true;
                    break;
                }
            }
            if (!isHasInstance)
                return deviceID;
            ManagementBaseObject TargetInstance = (ManagementBaseObject)e.NewEvent["TargetInstance"];
            foreach (PropertyData pdc in TargetInstance.Properties)
            {
                if (pdc.Name.ToLower() == "Dependent".ToLower())
                {
                    // The full path text is assigned first, so when no '=' is found that text is
                    // returned unchanged.
                    deviceID = pdc.Value.ToString();
                    if (pdc.Value == null || string.IsNullOrEmpty(pdc.Value.ToString()))
                        break;
                    string deviceStr = pdc.Value.ToString();
                    int index = deviceStr.IndexOf("=");
                    if (index <= 0)
                        break;
                    // The text is cut from the first '=', then quotes and every '=' are removed.
                    // For example, Win32_PnPEntity.DeviceID="USB\\VID_12AB&PID_34CD\\SER1" becomes
                    // USB\\VID_12AB&PID_34CD\\SER1, with the backslashes still doubled as in the
                    // path text.
                    deviceID = deviceStr.Substring(index, deviceStr.Length - index);
                    if (string.IsNullOrEmpty(deviceID))
                        break;
                    deviceID = deviceID.Replace("\"", "").Replace("=", "");
                    break;
                }
            }
            return deviceID;
        }
        #endregion

    }
}
