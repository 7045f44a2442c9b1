/*
 * Wraps the helper app's permission check and the switching of the default messaging app. The
 * default-app members delegate to an HttpSMS built on the same address and map its replies to
 * booleans. CheckDevicePermisson posts a fixed list of ten permission IDs, turns the reply into a
 * numeric status and also raises it as text through PermissionResultEvent. The data operations
 * inherited from BaseHttpCommunicate are not supported and throw.
 */
using calriVio.AndroidCore.Android.Communicate.SMS;
using calriVio.AndroidCore.Android.Model;
using calriVio.AndroidCore.Android.Utility;
using calriVio.AndroidCore.Android.Utility.SuperSUTerminal;
using Newtonsoft.Json;
using calriVio.HttpLib;
using System;
using System.Collections.Generic;
using System.Threading;

namespace calriVio.AndroidCore.Android.Communicate.Permission
{
    public class HttpGrantedPermission : BaseHttpCommunicate
    {
        /// <summary>
        /// Receives "0000", "0003" or an empty string, matching the status worked out in
        /// CheckDevicePermisson.
        /// </summary>
        public delegate void PermissionResultHandler(string resultStr);

        public event PermissionResultHandler PermissionResultEvent;


        private HttpSMS _httpSMS;
        private System.Threading.CancellationTokenSource _cts;

        private EventWaitHandle _eventWait = new EventWaitHandle(false, EventResetMode.ManualReset);

        public HttpGrantedPermission(string IPAddressPort)
            : base(IPAddressPort)
        {
            _httpSMS = new HttpSMS(IPAddressPort);
        }

        /// <summary>
        /// 是否为系统Android默认短信程序
        /// </summary>
        public bool IsSystemAppIsDefault
        {
            // Returns false when the helper reports that it is the default messaging app. It
            // returns true when the helper reports otherwise or gives no reply (null).
            get
            {
                var res = _httpSMS.IsDefaultSMSApp();
                if (res != null && res.isDefaultSMSApp == true)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Android系统替换为iMonitor的默认短信程序
        /// </summary>
        /// <returns></returns>
        public bool ReplaceSystemApp()
        {
            // A null reply counts as success, as does setDefaultSMSApp being true; only a reply
            // whose flag is not true gives false.
            var res = _httpSMS.SetDefaultSMSApp();
            if (res == null || res.setDefaultSMSApp == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Android系统重置为系统Android默认短信程序
        /// </summary>
        /// <returns></returns>
        public bool ResetSystemApp()
        {
            // Uses the same mapping as ReplaceSystemApp: a null reply or a true flag returns true.
            var res = _httpSMS.ResetDefaultSMSApp();
            if (res == null || res.resetDefaultSMSApp == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查设备使用权限
        /// </summary>
        /// <returns> 0000: 整体状态及通讯录是否具备使用权限<br>0003：通讯录无法使用，需授权</br></returns>
        public int CheckDevicePermisson()
        {
            // Stays -1 when the reply parses but reports not available, or when an exception is
            // thrown before a status is set.
            int Result = -1;
            string resultMsg = "";
            try
            {
                HttpRequestPermissionTrack param = new HttpRequestPermissionTrack();
                param.permissions = new List<HttpRequestPermissionItemTrack>();
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.READ_EXTERNAL_STORAGE.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.CAMERA.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.READ_CALENDAR.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.READ_CALL_LOG.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.READ_CONTACTS.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.READ_SMS.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.WRITE_CALENDAR.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.WRITE_CALL_LOG.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.WRITE_CONTACTS.ToString() });
                param.permissions.Add(new HttpRequestPermissionItemTrack() { id = HttpPermissionEnum.WRITE_EXTERNAL_STORAGE.ToString() });

                string paramStr = Newtonsoft.Json.JsonConvert.SerializeObject(param);
                string url = string.Format(AdHttpRequestURLManager.getInstance().requestPermissionURL, this._requestIP);
                // POSTs the serialized permission list with a 10000 timeout.
                string jsonStr = this.RequestHttpData(url, 10000, "POST", paramStr, false);

                HttpRequestPermissionResultTrack rt = null;
                // The replies "001" and "007" are not parsed, so they leave rt null.
                if (jsonStr != "001" && jsonStr != "007")
                {
                    rt = JsonConvert.DeserializeObject<HttpRequestPermissionResultTrack>(jsonStr);
                }
                // Order matters here. A null rt first sets "0000" and is then overwritten with
                // "0003", so a "001" reply ends as status 3. A parsed reply with available true
                // gives "0000" (status 0). With available false, resultMsg stays empty (status
                // -1).
                if (rt == null || rt.available)
                {
                    resultMsg = "0000";
                }
                if (rt == null)
                {
                    resultMsg = "0003";
                }
                // The event fires for every reply that gets this far, including an empty status.
                // An exception thrown earlier skips it.
                if (this.PermissionResultEvent != null)
                {
                    this.PermissionResultEvent(resultMsg);
                }
            }
            catch (Exception ex)
            {
            }
            if (resultMsg == "0000")
            {
                Result = 0;
            }
            else if (resultMsg == "0003")
            {
                Result = 3;
            }
            return Result;
        }


        #region ---------------------- 抽象方法实现 ------------------------

        /// <summary>
        /// These overrides exist only to satisfy the base class. Calling any of them through a
        /// BaseHttpCommunicate reference throws NotSupportedException.
        /// </summary>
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

        #endregion

    }
}
