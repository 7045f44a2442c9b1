/*
 * Checks and changes a device's Android permission state and default-SMS-app state over HTTP.
 * Default-SMS queries and changes go through a separate HttpSMS built for the same address, while
 * the permission check posts through the inherited RequestHttpData. That check serializes a list
 * of ten permission ids to JSON and posts it. It turns the reply into a string code, passes that
 * code to PermissionResultEvent, and returns a matching integer. The remaining base-class
 * operations throw NotSupportedException.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Threading;
using calriVio.AndroidCore.Android.Utility;
using calriVio.AndroidCore.Android.Model;
using calriVio.Core.AndroidSupport.Communicate;

namespace calriVio.Core.AndroidSupport.Communicate.Permission
{
    public class HttpGrantedPermission : BaseHttpCommunicate
    {
        public delegate void PermissionResultHandler(string resultStr);
        /// <summary>
        /// Device upon grant permission to notify the result of the event.
        /// </summary>
        public event PermissionResultHandler PermissionResultEvent;

        private EventWaitHandle _eventWait = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Separate session for the default-SMS-app calls, built from the same address that is
        /// passed to the base constructor.
        /// </summary>
        private Communicate.SMS.HttpSMS _httpSMS;

        private CancellationTokenSource _cts;

        public HttpGrantedPermission(string IPAddressPort) :base(IPAddressPort)
        {
            _httpSMS=new Communicate.SMS.HttpSMS(IPAddressPort);
        }

        /// <summary>
        /// Returns the inverse of the device's answer: false only when a reply arrives with
        /// isDefaultSMSApp true, and true when the reply is null or reports false.
        /// </summary>
        public bool IsSystemAppIsDefault
        {
            get
            {
                HttpDefaultSMSAppTrack defalltrack = _httpSMS.IsDefaultSMSApp();
                if (defalltrack != null && defalltrack.isDefaultSMSApp == true)
                {
                    //It is default
                    return false;
                }
                else
                {
                    //Is not default
                    return true;
                }
            }
        }

        /// <summary>
        /// A null reply counts as success and returns true; otherwise the device's setDefaultSMSApp
        /// flag is returned.
        /// </summary>
        public bool ReplaceSystemApp()
        {
            HttpSetDefaultSMSAppTrack setdefalltrack = _httpSMS.SetDefaultSMSApp();
            return setdefalltrack == null ? true : setdefalltrack.setDefaultSMSApp;
        }

        /// <summary>
        /// Same pattern as ReplaceSystemApp: a null reply counts as true, otherwise the
        /// resetDefaultSMSApp flag is returned.
        /// </summary>
        public bool ResetSystemApp()
        {
            HttpResetDefaultSMSAppTrack resetdefalltrack = _httpSMS.ResetDefaultSMSApp();
            return resetdefalltrack == null ? true : resetdefalltrack.resetDefaultSMSApp;
        }

        /// <summary>
        /// Returns 0 for result "0000", 3 for "0003", and -1 otherwise. Because result starts empty
        /// and permission starts at -1, an exception caught before result is set also gives -1.
        /// </summary>
        public int CheckDevicePermisson()
        {
            int permission = -1;
            string result = "";
            try
            {
                // Each item carries the enum member's name as its id, so the JSON sent is the list
                // of these ten names.
                HttpRequestPermissionTrack permissionObj = new HttpRequestPermissionTrack()
                {
                    permissions = new List<HttpRequestPermissionItemTrack>()
                };
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.READ_EXTERNAL_STORAGE.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.CAMERA.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.READ_CALENDAR.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.READ_CALL_LOG.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.READ_CONTACTS.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.READ_SMS.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.WRITE_CALENDAR.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.WRITE_CALL_LOG.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.WRITE_CONTACTS.ToString()
                });
                permissionObj.permissions.Add(new HttpRequestPermissionItemTrack()
                {
                    id = HttpPermissionEnum.WRITE_EXTERNAL_STORAGE.ToString()
                });


                string jsonRequestbody = JsonConvert.SerializeObject(permissionObj);

                string URL = string.Format(AdHttpRequestURLManager.getInstance().requestPermissionURL, _requestIP);
                // The body is the JSON list built above; _requestIP comes from the base class.
                string getPermissionJson = RequestHttpData(URL, 10000, "POST", jsonRequestbody);
                HttpRequestPermissionResultTrack task = null;
                // Replies equal to "001" or "007" are not parsed as JSON and leave task null.
                if (getPermissionJson != "001" && getPermissionJson != "007")
                {
                    task = JsonConvert.DeserializeObject<HttpRequestPermissionResultTrack>(getPermissionJson);
                }
                //Request Ok
                if (task == null || task.available == true)
                {
                    result = "0000";
                }
                // This runs after the check above and overwrites its "0000" when task is null, so
                // a missing result ends as "0003". A parsed reply with available false leaves
                // result empty, and the method returns -1.
                if (task == null)
                {
                    result = "0003";
                }
                // The event fires with whatever result holds, even when it is empty. If a handler
                // throws, the catch swallows the exception and the mapping below still uses the
                // result already set.
                if (this.PermissionResultEvent != null)
                {
                    this.PermissionResultEvent(result);
                }
            }
            catch (Exception) { }

            if (result == "0000")
            {
                permission = 0;
            }
            else if (result == "0003")
            {
                permission = 3;
            }
            return permission;
        }


        public override T Query<T>()
        {
            throw new NotSupportedException();
        }

        public override string Export(string targetPath, object exportObject)
        {
            throw new NotSupportedException();
        }

        public override string Import(object importObject)
        {
            throw new NotSupportedException();
        }

        public override string Delete(object deleteObject)
        {
            throw new NotSupportedException();
        }

        public override bool EraseDevice()
        {
            throw new NotSupportedException();
        }

        public override void StopQuery()
        {
            throw new NotSupportedException();
        }

        public override void OnThreadPaused()
        {
            throw new NotSupportedException();
        }

        public override void OnCurretnThreadSkiped(calriVio.Utilities.ThreadOperation.ThreadHandle handle)
        {
            throw new NotSupportedException();
        }
    }
}
