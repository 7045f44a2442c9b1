/*
 * Wraps two WMI event watchers on the root\CIMV2 namespace that report creation and deletion of
 * Win32_USBControllerDevice instances, which is how USB devices appearing on or leaving a
 * controller show up. It also provides helpers that pull the VID, PID and device ID out of such an
 * event. AddUSBEventWatcher starts the watchers and RemoveUSBEventWatcher stops and disposes them;
 * the helpers read only the event they are given.
 */
using System;
using System.Management;
using System.Text.RegularExpressions;

namespace calriVio.Core.AndroidSupport
{
    /// <summary>
    /// .net USB Insert/Remove Watcher class
    /// 
    /// <para>To take use advantage of this class you need to call the AddUSBEventWatcher method.</para> 
    /// <para>For each login session this method need only be called once</para>
    /// </summary>
    public class BaseMonitor
    {

        /// <summary>
        /// Set only while a watcher is running; RemoveUSBEventWatcher nulls both, so calling it
        /// again does nothing.
        /// </summary>
        private ManagementEventWatcher insertWatcher;

        private ManagementEventWatcher removeWatcher;

        /// <summary>
        /// A null handler skips that watcher. withinInterval becomes the WQL WITHIN clause, meaning
        /// how often WMI polls for new or deleted instances. If either start throws, both watchers
        /// are torn down and false is returned.
        /// </summary>
        public bool AddUSBEventWatcher(EventArrivedEventHandler usbInsertHandler, EventArrivedEventHandler usbRemoveHandler, TimeSpan withinInterval)
        {
            try
            {
                var scope = new ManagementScope("root\\CIMV2");
                // Enables the caller's privileges on the WMI connection, which some event queries
                // require.
                scope.Options.EnablePrivileges = true;

                // USB Insert
                if (usbInsertHandler != null)
                {
                    var insertQuery = new WqlEventQuery("__InstanceCreationEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                    insertWatcher = new ManagementEventWatcher(scope, insertQuery);
                    insertWatcher.EventArrived += usbInsertHandler;
                    insertWatcher.Start();
                }

                // USB Remove
                if (usbRemoveHandler != null)
                {
                    var removeQuery = new WqlEventQuery("__InstanceDeletionEvent", withinInterval, "TargetInstance isa 'Win32_USBControllerDevice'");
                    removeWatcher = new ManagementEventWatcher(scope, removeQuery);
                    removeWatcher.EventArrived += usbRemoveHandler;
                    removeWatcher.Start();
                }

                return true;
            }
            catch (Exception)
            {
                RemoveUSBEventWatcher();
                return false;
            }
        }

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

        public void getUsbVPid(EventArrivedEventArgs e, ref string vid, ref string pid)
        {
            // Both outputs are reset first, so they stay empty when the event has no
            // TargetInstance or no matching property.
            vid = "";
            pid = "";
            string strClassName = e.NewEvent.ClassPath.ClassName;
            bool isTargetInstance = false;
            foreach (PropertyData entProperty in e.NewEvent.Properties)
            {
                if (entProperty.Name.ToLower() == "TargetInstance".ToLower())
                {
                    isTargetInstance = true;
                    break;
                }
            }

            if (!isTargetInstance)
            {
                return;
            }

            // Only the first DeviceID or Dependent property is read. Example: a Dependent
            // containing "USB\\VID_18D1&PID_4EE7\\ABC123" gives vid "VID_18D1" and pid "PID_4EE7".
            // Matching is case-sensitive, so only uppercase hex is found.
            foreach (PropertyData entProperty in (e.NewEvent["TargetInstance"] as ManagementBaseObject).Properties)
            {
                if (entProperty.Name.ToLower() == "DeviceID".ToLower()
                    || entProperty.Name.ToLower() == "Dependent".ToLower())
                {
                    string productID = entProperty.Value.ToString();
                    if (string.IsNullOrEmpty(productID))
                    {
                        break;
                    }

                    Match match = Regex.Match(productID, @"VID_[0-9|A-F]{4}");
                    if (match.Success)
                    {
                        vid = match.Value;
                    }

                    Match match2 = Regex.Match(productID, @"PID_[0-9|A-F]{4}");
                    if (match2.Success)
                    {
                        pid = match2.Value;
                    }
                    break;

                }
            }
        }

        /// <summary>
        /// Returns the text after the first "=" in the Dependent reference with every quote and "="
        /// removed, or empty when there is no TargetInstance or Dependent. Example:
        /// ...DeviceID="USB\\VID_1234&amp;PID_5678\\SER" becomes USB\\VID_1234&amp;PID_5678\\SER,
        /// doubled backslashes kept.
        /// </summary>
        public string getUsbDeviceID(EventArrivedEventArgs e)
        {
            string strClassName = e.NewEvent.ClassPath.ClassName;
            string devId = "";
            bool isTargetInstance = false;
            foreach (PropertyData entProperty in e.NewEvent.Properties)
            {
                if (entProperty.Name.ToLower() == "TargetInstance".ToLower())
                {
                    isTargetInstance = true;
                    break;
                }
            }

            if (!isTargetInstance)
            {
                return devId;
            }

            foreach (PropertyData entProperty in (e.NewEvent["TargetInstance"] as ManagementBaseObject).Properties)
            {
                if (entProperty.Name.ToLower() == "Dependent".ToLower())
                {
                    devId = entProperty.Value.ToString();
                    if (entProperty.Value == null || string.IsNullOrEmpty(entProperty.Value.ToString()))
                    {
                        break;
                    }

                    string propatyValue = entProperty.Value.ToString();
                    int index = propatyValue.IndexOf("=");
                    // With no "=" after the first character, devId keeps the whole property text.
                    if (index <= 0)
                    {
                        break;
                    }

                    // Substring keeps the "=" itself; the next step removes it along with the
                    // quotes.
                    devId = propatyValue.Substring(index, propatyValue.Length - index);
                    if (string.IsNullOrEmpty(devId))
                    {
                        break;
                    }

                    devId = devId.Replace("\"", "").Replace("=", "");

                    break;

                }
            }

            return devId;
        }
    }
}
